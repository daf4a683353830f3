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
        /// Shows the licence lines of the AboutNoahWindowViewModel handed in as DataContext.
        /// </summary>
        public AboutNoahWindow()
        {
            InitializeComponent();
        }
    }
}
