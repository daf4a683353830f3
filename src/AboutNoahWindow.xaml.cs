using System.Windows;
using System.Windows.Controls;
using log4net;
using BusinessSystemControlsLibrary.Implementation;
using Privevex.Noah.BusinessAPI;

namespace BusinessSystemControlsLibrary
{
    public partial class AboutNoahWindow
    {
        /// <summary>
        /// Loads an empty dialog defined in XAML.
        /// </summary>
        public AboutNoahWindow()
        {
            InitializeComponent();
        }
    }
}
