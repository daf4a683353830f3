/*
 * Lets a dialog edit the administrator's e-mail address. The constructor copies the server's
 * current address into AdminEmail, and bindings change only that copy. SaveCommand writes the copy
 * back to the business server and sets DialogResult on the window passed as its parameter; for a
 * window opened with ShowDialog, that closes it with a true result.
 */
using System.Windows;
using System.Windows.Input;

using BusinessSystemExternalControlsLibrary;

using Privevex.Noah.BusinessAPI;

namespace BusinessSystemControlsLibrary.ViewModel
{
    /// <summary>
    /// Edits the administrator's e-mail address that the business server keeps.
    /// </summary>
    public class AdminEmailWindowViewModel : ViewModelBase
    {
        #region Fields

        private readonly BusinessAPI _businessServer;

        #endregion

        #region Commands

        private ICommand _saveCommand;
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    // The command is created on the first read and then reused; passing false
                    // keeps it on CommandManager.RequerySuggested.
                    _saveCommand = new DelegateCommand<object>(OnSaveCommand, false);
                }

                return _saveCommand;
            }
        }

        #endregion

        #region Properties

        private string _adminEmail;
        public string AdminEmail
        {
            get { return _adminEmail; }
            set
            {
                // Listeners are notified only when the value really changes, so setting the same
                // address again raises nothing.
                if (_adminEmail != value)
                {
                    _adminEmail = value;
                    OnPropertyChanged("AdminEmail");
                }
            }
        }

        #endregion

        #region Constructor

        public AdminEmailWindowViewModel(BusinessAPI businessServer)
        {
            _businessServer = businessServer;
            this.AdminEmail = _businessServer.AdminEmail;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Writes the address back to the business server and closes the dialog handed in as the
        /// command parameter.
        /// </summary>
        private void OnSaveCommand(object obj)
        {
            // The server is changed only here; closing the dialog any other way leaves its address
            // as it was.
            _businessServer.AdminEmail = this.AdminEmail;

            // The command parameter must be the dialog itself, so the Save button binds its window
            // as CommandParameter.
            var window = obj as Window;
            window.DialogResult = true;
        }

        #endregion
    }
}
