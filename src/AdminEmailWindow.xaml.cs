using BusinessSystemControlsLibrary.Implementation;
using BusinessSystemControlsLibrary.ViewModel;
using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Controls;
using Privevex.Noah;
using Privevex.Noah.BusinessAPI;
using log4net;
using System.Windows;
using System.Windows.Forms;

namespace BusinessSystemControlsLibrary
{
    /// <summary>
    /// Interaction logic for AdminEmailWindow.xaml
    /// </summary>
    public partial class AdminEmailWindow
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AdminEmailWindow()
        {
            // The AdminEmailWindowViewModel handed in as DataContext saves the address; Cancel
            // closes the dialog without saving.
            InitializeComponent();
        }
    }
}
