using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using BusinessSystemControlsLibrary.ViewModel;

using CommonControlsLibrary.Implementation;

namespace BusinessSystemControlsLibrary.Controls.Wizard
{
    /// <summary>
    /// Interaction logic for NoahServerPage.xaml
    /// </summary>
    public partial class NoahServerPage : PageFunction<NoahWizardResult>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NoahServerPage"/> class.
        /// </summary>
        /// <param name="wizardData">The wizard data.</param>
        public NoahServerPage(NoahConfigurationWizardViewModel wizardData)
        {
            InitializeComponent();

            DataContext = wizardData;
        }

        #endregion
        
        #region Event handlers

        /// <summary>
        /// Handles the Click event of the nextButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            // Every page shares one wizard data object, so values are kept when moving forward and
            // back.
            ClientConfigurationPage nextPage = new ClientConfigurationPage((NoahConfigurationWizardViewModel)this.DataContext);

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
            // Cancel ends the chain with a Cancel result that passes up through each earlier
            // page's Return handler.
            OnReturn(new ReturnEventArgs<NoahWizardResult>(NoahWizardResult.Cancel));
        }

        /// <summary>
        /// Passes a later page's result back up unchanged, so the launcher receives the final
        /// result.
        /// </summary>
        public void WizardPageReturn(object sender, ReturnEventArgs<NoahWizardResult> e)
        {
            OnReturn(e);
        }
        #endregion


    }
}
