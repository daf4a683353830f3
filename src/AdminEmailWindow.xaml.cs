using BusinessSystemControlsLibrary.Implementation;
using BusinessSystemControlsLibrary.ViewModel;
using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Controls;
using BusinessSystemExternalControlsLibrary.DataModel;
using BusinessSystemExternalControlsLibrary.Ognl;
using Privevex.Noah;
using Privevex.Noah.BusinessAPI;
using Privevex.Noah.DataAccessLayer;
using Privevex.Noah.PatientSummaryDC;
using log4net;
using Prompt.Noah.Model;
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
            // The window's XAML holds only an empty grid, so this loads an empty dialog with no
            // data or handlers attached.
            InitializeComponent();
        }
    }
}
