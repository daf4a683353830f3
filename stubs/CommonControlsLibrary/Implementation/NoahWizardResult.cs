// Stand-in for CommonControlsLibrary's wizard result types: the outcome a wizard page returns
// and the event that hands it, with the wizard's data, to whoever launched the wizard.
using System;

namespace CommonControlsLibrary.Implementation
{
    public enum NoahWizardResult
    {
        OK,
        Cancel
    }

    public class NoahWizardReturnEventArgs : EventArgs
    {
        public NoahWizardResult Result { get; private set; }

        public object Data { get; private set; }

        public NoahWizardReturnEventArgs(NoahWizardResult result, object data)
        {
            Result = result;
            Data = data;
        }
    }

    public delegate void NoahWizardReturnEventHandler(object sender, NoahWizardReturnEventArgs e);
}
