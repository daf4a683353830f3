/*
 * Holds the patient comment text for the comment box. LoadComments reads the text from the patient
 * manager for the business server's current patient, the Comments setter tracks edits, and
 * OnSaveComments writes them back. SaveComments asks the user before saving pending edits, and the
 * expand and collapse actions set the box height in the shared ViewProperties. IsDataUnSaved links
 * these steps: edits set it, a successful save or a No answer clears it, and a load resets it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Implementation;
using BusinessSystemExternalControlsLibrary.Model;
using CommonControlsLibrary.Model;
using log4net;

namespace BusinessSystemControlsLibrary.ViewModel
{
    public class CommentBoxControlViewModel : ViewModelBase
    {
        //Commands
        ICommand _savePatientCommentsCommand = null;

        #region Commands
        /// <summary>
        /// Created on first read and reused afterward; executing it saves without asking the user.
        /// </summary>
        public ICommand SavePatientCommentsCommand
        {
            get
            {
                if (_savePatientCommentsCommand == null)
                    _savePatientCommentsCommand = new DelegateCommand<object>(this.OnSaveComments);

                return _savePatientCommentsCommand;
            }
        }
        #endregion

        //Services
        Privevex.Noah.BusinessAPI.BusinessAPI _businessServer;
        PatientManagerServer.PatientManager _patientManager;

        #region Public Properties
        /// <summary>
        /// The first change after LoadComments is not marked unsaved, because _isLoadedFirstTime is
        /// set; that change clears the flag, so every later change sets IsDataUnSaved. Assigning
        /// the current value does nothing and raises no notification.
        /// </summary>
        public string Comments
        {
            get
            {
                return _comments;
            }
            set
            {
                if (_comments != value)
                {
                    _comments = value;
                    if (!_isLoadedFirstTime)
                    {
                        this.IsDataUnSaved = true;
                    }
                    _isLoadedFirstTime = false;
                    OnPropertyChanged("Comments");
                }
            }
        }

        /// <summary>
        /// A plain auto-property, so changes to it raise no PropertyChanged notification.
        /// </summary>
        public bool IsDataUnSaved { get; set; }
        #endregion

        #region Implementation
        private string _comments = string.Empty;

        public CommonControlsLibrary.Model.ViewProperties ViewProperties
        {
            get { return _viewProperties; }
            set
            {
                if (_viewProperties != value)
                {
                    _viewProperties = value;
                    OnPropertyChanged("ViewProperties");
                }
            }
        }
        CommonControlsLibrary.Model.ViewProperties _viewProperties = null;
        #endregion

        #region Construction
        /// <summary>
        /// Only stores the services and view properties; any exception is logged at debug level and
        /// rethrown.
        /// </summary>
        public CommentBoxControlViewModel(Privevex.Noah.BusinessAPI.BusinessAPI businessServer, PatientManagerServer.PatientManager patientManager, CommonControlsLibrary.Model.ViewProperties viewProperties)
        {
            try
            {
                _businessServer = businessServer;
                _patientManager = patientManager;
                this.ViewProperties = viewProperties;
            }
            catch (Exception ex)
            {
                Logger.log.Debug("BusinessSystemControlsLibrary.ViewModel.CommentBoxControlViewModel.ctor()" + ex);
                throw;
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Writes only while IsDataUnSaved is set, so running the command twice writes once. The
        /// text is sent as UTF-16 bytes, for example "ab" as four bytes, keyed by the current
        /// patient's ID. The flag is cleared only after the call returns without throwing.
        /// </summary>
        private void OnSaveComments(object obj)
        {
            try
            {
                if (this.IsDataUnSaved)
                {
                    byte[] bytes = System.Text.Encoding.Unicode.GetBytes(Comments);

                    int result = 0;

                    _patientManager.PutPatientComments(_businessServer.CurrentPatient.ID, 1, bytes, out result);

                    Logger.log.Info("Patient comments saved");

                    this.IsDataUnSaved = false;
                }
            }
            catch (Exception ex)
            {
                Logger.log.Error("BusinessSystemControlsLibrary.ViewModel.CommentBoxControlViewModel.OnSaveComments()" + ex);

                // The user is told that the comment was not stored; the flag stays set.
                ShowExceptionErrorMessage();
            }
        }

        /// <summary>
        /// Show Message Box with a generic error message, when something unforeseen occurred
        /// </summary>
        private void ShowExceptionErrorMessage()
        {
            // Looks up the generic exception error by its key and shows its title and text in a
            // message box with a stop icon; the error code is not shown.
            int errorCode;
            string title, text;

            PRIVEVEX.Noah.CommonUtil.Text.GetError("noah4GUIEncounteredAnException", out errorCode, out title, out text);
            BusinessSystemExternalControlsLibrary.Controls.CustomMessageBox.Show(text, title, MessageBoxButton.OK, MessageBoxImage.Stop);
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Asks the user whether to keep pending edits. Answering No discards them: the flag is
        /// cleared and the text is not saved. A save that fails leaves the flag set.
        /// </summary>
        public void SaveComments()
        {
            try
            {
                if (this.IsDataUnSaved)
                {
                    string msg = DefaultConfigurationData.GetResourceByName("MiscRes:tbUnsavedPatientComments");
                    string caption = "Noah 4 - " + DefaultConfigurationData.GetResourceByName("MiscRes:tbUnsavedData");

                    MessageBoxResult result = BusinessSystemExternalControlsLibrary.Controls.CustomMessageBox.Show(msg, caption, MessageBoxButton.YesNo, MessageBoxImage.Warning);

                    if (result == MessageBoxResult.Yes)
                    {
                        OnSaveComments(null);
                    }
                    else
                    {
                        this.IsDataUnSaved = false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures of the resource lookup or the prompt are logged at debug level and
                // swallowed; save failures are already handled inside OnSaveComments.
                Logger.log.Debug("PatientBrowser.ViewModel.MainWindowViewModel.SaveComments():" + ex);
            }
        }

        /// <summary>
        /// When collapsed, the box keeps a fixed 35-pixel row; ViewProperties must be set, or this
        /// throws NullReferenceException.
        /// </summary>
        public void OnCollapsedAction(object obj)
        {
            this.ViewProperties.CommentBoxControlHeight = new GridLength(35, GridUnitType.Pixel);
        }

        /// <summary>
        /// When expanded, the box takes a half-star share of the remaining grid space, for example
        /// half as much as a sibling row sized 1*.
        /// </summary>
        public void OnExpandedAction(object obj)
        {
            this.ViewProperties.CommentBoxControlHeight = new GridLength(0.5, GridUnitType.Star);
        }
        
        public void LoadComments()
        {
            try
            {
                object obj = new object();
                // GetPatientComments fills obj by reference; anything other than a
                // SimpleTextComment, null included, loads as an empty string.
                _patientManager.GetPatientComments(_businessServer.CurrentPatient.ID, 1, ref obj);
                PatientManagerServer.SimpleTextComment comments = obj as PatientManagerServer.SimpleTextComment;

                // Setting this before assigning Comments keeps the loaded text from counting as an
                // edit.
                _isLoadedFirstTime = true;
                this.IsDataUnSaved = false;
                if (comments != null)
                {
                    Comments = comments.Comments;
                }
                else
                {
                    Comments = string.Empty;
                }
                // Cleared here too, for a load that finds the text already held.
                _isLoadedFirstTime = false;
            }
            catch (Exception ex)
            {
                Logger.log.Debug("BusinessSystemControlsLibrary.ViewModel.CommentBoxControlViewModel.LoadComments()" + ex);
            }
        }
        /// <summary>
        /// True only during a load, until the first change of Comments uses it up.
        /// </summary>
        private bool _isLoadedFirstTime = false;
        #endregion
    }
}
