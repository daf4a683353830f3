using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using BusinessSystemControlsLibrary.ViewModel;

using CommonControlsLibrary.Implementation;

namespace BusinessSystemControlsLibrary.Controls.Wizard
{
    /// <summary>
    /// Interaction logic for ClientConfigurationPage.xaml
    /// </summary>
    public partial class ClientConfigurationPage : PageFunction<NoahWizardResult>
    {
        #region Constructor

        public ClientConfigurationPage(NoahConfigurationWizardViewModel wizardData)
        {
            InitializeComponent();

            DataContext = wizardData;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Handles the Click event of the backButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void backButton_Click(object sender, RoutedEventArgs e)
        {
            // Goes back in the journal to the previous page, which keeps the shared data it was
            // given.
            NavigationService.GoBack();
        }

        /// <summary>
        /// Handles the Click event of the nextButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            FinishConfigurationPage nextPage = new FinishConfigurationPage((NoahConfigurationWizardViewModel)this.DataContext);

            nextPage.Return += WizardPageReturn;
            NavigationService.Navigate(nextPage);
        }

        /// <summary>
        /// Handles the Click event of the cancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            OnReturn(new ReturnEventArgs<NoahWizardResult>(NoahWizardResult.Cancel));
        }

        /// <summary>
        /// Forwards the finish page's result to the server page, which forwards it to the launcher.
        /// </summary>
        public void WizardPageReturn(object sender, ReturnEventArgs<NoahWizardResult> e)
        {
            OnReturn(e);
        }

        #endregion
    }
}
