using System.Windows;
using System.Windows.Navigation;

using BusinessSystemControlsLibrary.ViewModel;

using CommonControlsLibrary.Implementation;

namespace BusinessSystemControlsLibrary.Controls.Wizard
{
    /// <summary>
    /// Interaction logic for FinishConfigurationPage.xaml
    /// </summary>
    public partial class FinishConfigurationPage : PageFunction<NoahWizardResult>
    {
        #region Constructor

        public FinishConfigurationPage(NoahConfigurationWizardViewModel wizardData)
        {
            InitializeComponent();

            DataContext = wizardData;
        }

        #endregion

        #region Event handlers

        private void backButton_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        /// <summary>
        /// The only way the wizard ends with OK: the result passes back up through the earlier
        /// pages to the launcher.
        /// </summary>
        private void finishButton_Click(object sender, RoutedEventArgs e)
        {
            OnReturn(new ReturnEventArgs<NoahWizardResult>(NoahWizardResult.OK));
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            OnReturn(new ReturnEventArgs<NoahWizardResult>(NoahWizardResult.Cancel));
        }

        #endregion
    }
}
