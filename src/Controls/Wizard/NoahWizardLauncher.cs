using System.Windows.Controls;
using System.Windows.Navigation;

using BusinessSystemControlsLibrary.ViewModel;

using CommonControlsLibrary;
using CommonControlsLibrary.Model;
using CommonControlsLibrary.Implementation;

namespace BusinessSystemControlsLibrary.Controls.Wizard
{
    /// <summary>
    /// Entry point of the configuration wizard: opens the server page and turns its result into a
    /// WizardReturn event.
    /// </summary>
    public class NoahWizardLauncher : PageFunction<NoahWizardResult>
    {
        #region Fields

        private readonly NoahConfigurationWizardViewModel _wizardData;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when wizard returned.
        /// </summary>
        public event NoahWizardReturnEventHandler WizardReturn;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NoahWizardLauncher"/> class.
        /// </summary>
        /// <param name="wizardData">The wizard data.</param>
        public NoahWizardLauncher( NoahConfigurationWizardViewModel wizardData)
        {
            _wizardData = wizardData;
        }

        #endregion

        #region Protected and Internal methods

        protected override void Start()
        {
            base.Start();

            // KeepAlive keeps this instance in the journal so its PageReturn handler can still run
            // once the child pages return.
            this.KeepAlive = true;

            NoahServerPage noahServerPage = new NoahServerPage(_wizardData);
            noahServerPage.Return += PageReturn;

            NavigationService.Navigate(noahServerPage);
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Called when wizard page returns.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Navigation.ReturnEventArgs"/> instance containing the event data.</param>
        private void PageReturn(object sender, ReturnEventArgs<NoahWizardResult> e)
        {
            if (WizardReturn != null)
            {
                // The shared wizard data is passed back so the caller can read what the pages
                // entered.
                WizardReturn(this, new NoahWizardReturnEventArgs(e.Result, _wizardData));
            }

            // Ends this page function too; the result is sent through WizardReturn, not through
            // the Return value.
            OnReturn(null);
        }

        #endregion
    }
}
