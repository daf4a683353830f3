/*
 * Hosts a wizard inside a navigation window. The constructor stores the view model, builds a
 * wizard launcher page on it, listens for the launcher's WizardReturn event and navigates to the
 * page. That event hands back the final wizard data and decides the dialog result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using BusinessSystemControlsLibrary.ViewModel;
using CommonControlsLibrary;
using CommonControlsLibrary.Model;
using CommonControlsLibrary.Implementation;

namespace BusinessSystemControlsLibrary.Controls.Wizard
{
    /// <summary>
    /// Interaction logic for NoahWizardDialogBox.xaml
    /// </summary>
    public partial class NavigationWindow : System.Windows.Navigation.NavigationWindow
    {
        public NavigationWindow()
        {
        }
    }

    public class NoahWizardDialogBox : NavigationWindow
    {
        NoahConfigurationWizardViewModel _wizardData;

        public NoahConfigurationWizardViewModel WizardData
        {
            get { return _wizardData; }
        }

        public NoahWizardDialogBox(NoahConfigurationWizardViewModel wizardData)
        {
            InitializeComponent();

            _wizardData = wizardData;

            var wizardLauncher = new NoahWizardLauncher(_wizardData);
            wizardLauncher.WizardReturn += this.WizardLauncherWizardReturn;

            Navigate(wizardLauncher);
        }

        /// <summary>
        /// WizardData is replaced by e.Data, or set to null if e.Data is not that view model type.
        /// DialogResult is set only once, and is true only for an OK result; for a window opened
        /// with ShowDialog, setting it closes the window.
        /// </summary>
        private void WizardLauncherWizardReturn(object sender, NoahWizardReturnEventArgs e)
        {
            _wizardData = e.Data as NoahConfigurationWizardViewModel;

            if (!DialogResult.HasValue)
                DialogResult = (e.Result == NoahWizardResult.OK);
        }
    }
}
