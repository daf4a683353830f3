/*
 * View model behind the application's menu bar. It exposes bindable flags, lists and ICommand
 * properties, and most of its commands do one of three things: forward a request to the shared
 * BusinessAPI object, open a modal dialog with a newly built view model, or start an external
 * process. Module install and uninstall events from the server clear IsModuleListPopulated, and
 * the File > Open submenu callback reloads InstalledModules only while that flag is false, so the
 * server is asked for modules at construction and again after each change. The language list
 * starts with a single English entry and is replaced by the full list from LanguageSettings when
 * the language submenu opens; the entry matching the server's LanguageID is then checked. Most
 * command handlers catch their own exceptions, log them through log4net and often show a localized
 * error box.
 */
using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Controls;
using BusinessSystemExternalControlsLibrary.Implementation;
using BusinessSystemExternalControlsLibrary.Model;
using CommonControlsLibrary;
using CommonControlsLibrary.Model;
using CommonControlsLibrary.ViewModel;
using PRIVEVEX.Noah.CommonUtil;
using Privevex.Noah.BusinessAPI;
using Privevex.Noah.EQATECLog;
using Privevex.Noah.Exceptions;
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using UserManager;
using UserManager.ViewModel;
using Action = Privevex.Noah.BusinessAPI.Action;
using Module = Privevex.Noah.BusinessAPI.Module;

namespace BusinessSystemControlsLibrary.ViewModel 
{
    /// <summary>
    /// Every bindable setter in this class compares old and new values first and calls
    /// OnPropertyChanged only when they differ, so assigning the same value twice raises no second
    /// notification.
    /// </summary>
    public class MenuBarControlViewModel : ViewModelBase
    {
        #region class data

        /// <summary>
        /// The constructor stores this reference and subscribes OnNoahBusinessAPIEvent to it right
        /// away. The HIPAA and edit-old-actions properties read and write straight through to this
        /// object instead of keeping their own copy.
        /// </summary>
        private BusinessAPI _businessServer;
        /// <summary>
        /// Supplies the full language list, which is read again each time the language submenu
        /// opens.
        /// </summary>
        private LanguageSettings _languageSettings;
        
        /// <summary>
        /// This is the complete list of languages
        /// </summary>
        private List<Language> _languages;

        private Language _selectedLanguage;

        /// <summary>
        /// Used to persists the list of installed modules. Eliminating the need to call business server action when 'File->Open' is clicked
        /// </summary>
        private List<Module> _installedModules;

        /// <summary>
        /// Save the previous "show archived actions" state
        /// </summary>
        private bool _isShowArchivedActionsChecked;

        /// <summary>
        /// False means InstalledModules may be out of date. GetModules sets it to true after a
        /// load, and each module install or uninstall event sets it back to false.
        /// </summary>
        private bool _isModuleListPopulated;

        /// <summary>
        /// To disable or enable the HIPAA option  for NOAH server windows 
        /// </summary>
        private bool _isNot64BitOperatingSystem;

        /// <summary>
        /// To enable or disable patient report one option
        /// </summary>
        private bool _isPatientReportOneEnabled;

        /// <summary>
        /// To enable or disable patient report two option   
        /// </summary>
        private bool _isPatientReportTwoEnabled;

        private bool _isPatientDataPrintEnabled;

        private bool _isPatientReportSpeechEnabled;

        #endregion // class data

        #region constructor

        /// <summary>
        /// param 'languageSettings' is passed in by main process
        /// </summary>
        public MenuBarControlViewModel(BusinessAPI businessServer
                            , LanguageSettings languageSettings
                            , BindableUserRights noahUserRights
                            )
        {
            // The server must not be null; it is dereferenced on the next line to subscribe the
            // event handler.
            _businessServer = businessServer;
            // From here on, every module-change notification from the server reaches
            // OnNoahBusinessAPIEvent for as long as this object is subscribed.
            _businessServer.BusinessAPIEvent += OnNoahBusinessAPIEvent;

            _languageSettings = languageSettings;
            this.NoahUserRights = noahUserRights;

            // We only default to English - we will populate with the full language list once the language submenu is opened
            Languages = new List<Language>();
            // SetLanguageMenuAsSelected compares this ID with _businessServer.LanguageID. Until
            // the submenu is opened for the first time, this one entry is all the menu can show or
            // check.
            Languages.Add(new Language { Name = "English (United States)", ID = 1033 });

            // The list starts empty and non-null, so bindings have something to show if the module
            // load below finds no collection.
            InstalledModules = new List<Module>();
            // Called synchronously and outside any try block, so an exception from the server's
            // Modules property propagates out of the constructor. If Modules returns null, the
            // list stays empty and the flag stays false, and the first File > Open tries again.
            GetModules();

            // The view calls these delegates when the matching submenu opens. They are assigned
            // only here because their setters are private.
            LanguageSubmenuOpenedAction = OnLanguageSubmenuOpenedAction;

            FileOpenSubmenuOpenedAction = OnFileOpenSubmenuOpenedAction;

            // Starts as the inverse of the 64-bit check. Example: a 64-bit OS gives false, and a
            // 32-bit OS gives true unless its version is 6.2, in which case the next check resets
            // it to false.
            OperatingSystem osInfo = Environment.OSVersion;
            IsNot64BitOperatingSystem = !Environment.Is64BitOperatingSystem;
            // All three conditions must hold, so this override never applies on a 64-bit OS or on
            // any version other than 6.2.
            if (osInfo.Version.Major == 6 && osInfo.Version.Minor == 2 && IsNot64BitOperatingSystem)
            {
                IsNot64BitOperatingSystem = false;
            }
        }

        /// <summary>
        /// Check for Noah Business API Events
        /// </summary>
        public void OnNoahBusinessAPIEvent(IBusinessAPIEventArg arg)
        {
            // The three module-change cases only mark the list as stale. The module list itself is
            // reloaded later, when File > Open is next opened, so this handler makes no server
            // call.
            switch (arg.EventType)
            {
                //A new module of any type was installed
                case BusinessAPI.NOAHEventType.NewModuleInstalled:
                    IsModuleListPopulated = false;
                    break;
                //One or more modules were uninstalled
                case BusinessAPI.NOAHEventType.ModuleUninstalled:
                    IsModuleListPopulated = false;
                    break;

                //All modules was uninstalled
                case BusinessAPI.NOAHEventType.AllModulesUninstalled:
                    IsModuleListPopulated = false;
                    break;

                // Any other event type is ignored and leaves the cached module list as it is.
                default:
                    break;
            }
        }
        #endregion //constructor

        #region public properties
        
        /// <summary>
        /// Neither handler assigned to these delegates uses its object argument, so the view may
        /// pass anything, including null.
        /// </summary>
        public Action<object> LanguageSubmenuOpenedAction { get; private set; }
        public Action<object> FileOpenSubmenuOpenedAction { get; private set; }
            
        /// <summary>
        /// Manages the ordered View controls that show up in the menu screen
        /// </summary>
        public ViewProperties View { get; set; }

        public BindableUserRights NoahUserRights { get; private set; }

        /// <summary>
        /// The modules currently installed
        /// </summary>
        public List<Module> InstalledModules
        {
            get
            {
                return _installedModules;
            }
            set
            {
                // This is a reference comparison, so filling the same list instance in place would
                // raise no notification. GetModules therefore always assigns a new list.
                if (_installedModules != value)
                {
                    _installedModules = value;
                    OnPropertyChanged("InstalledModules");
                }
            }
        }   

        /// <summary>
        /// We can still set the entire list, but typically we will just setting the checked property for a given Language
        /// </summary>
        public List<Language> Languages
        {
            get
            {
                return _languages;
            }

            set
            {
                // This is also a reference comparison. OnLanguageSubmenuOpenedAction assigns a new
                // empty list before the settings list, so two notifications fire even when
                // LanguageSettings hands back the same instance as last time.
                if (_languages != value)
                {
                    _languages = value;
                    OnPropertyChanged("Languages");
                }
            }
        }

        public Language SelectedLanguage
        {
            get
            {
                return _selectedLanguage;
            }
            set
            {
                if (_selectedLanguage != value)
                {
                    _selectedLanguage = value;
                    OnPropertyChanged("SelectedLanguage");
                }
            }
        }

        public bool IsModuleListPopulated
        {
            get
            {
                return _isModuleListPopulated;
            }
            set
            {
                if (_isModuleListPopulated != value)
                {
                    _isModuleListPopulated = value;
                    OnPropertyChanged("IsModuleListPopulated");
                }
            }
        }

        /// <summary>
        /// Show Archived Actions
        /// </summary>
        public bool IsShowArchivedActionsChecked
        {
            get
            {
                return _isShowArchivedActionsChecked;
            }
            set
            {
                if (_isShowArchivedActionsChecked != value)
                {
                    _isShowArchivedActionsChecked = value;
                    OnPropertyChanged("IsShowArchivedActionsChecked");
                }
            }
        }

        /// <summary>
        /// HIPAA Logging Enable/Disable
        /// </summary>
        public bool IsEnableHIPAALoggingChecked
        {
            get
            {
                // The value is not cached; each read asks the server, so the check mark shows the
                // server state whenever the binding reads it again.
                return _businessServer.HIPAALogEnabled;
            }
            set
            {
                // The change goes through the HIPAALogEnable call. The notification follows only
                // when that call returns, so if it throws, no change event is raised.
                if (_businessServer.HIPAALogEnabled != value)
                {
                    _businessServer.HIPAALogEnable(value);
                    OnPropertyChanged("IsEnableHIPAALoggingChecked");
                }
            }
        }

        /// <summary>
        /// Edit Old Actions Allowed
        /// </summary>
        public bool IsEditOldActionsAllowed
        {
            get
            {
                return _businessServer.EditOldActionsAllowed;
            }
            set
            {
                // The value is written to the server first and announced after; a throwing setter
                // on the server skips the notification.
                if (_businessServer.EditOldActionsAllowed != value)
                {
                    _businessServer.EditOldActionsAllowed = value;
                    OnPropertyChanged("IsEditOldActionsAllowed");
                }
            }
        }

        public bool IsNot64BitOperatingSystem
        {
            get
            {
                return _isNot64BitOperatingSystem;
            }
            set
            {
                if (_isNot64BitOperatingSystem!= value)
                {
                    _isNot64BitOperatingSystem = value;
                    OnPropertyChanged("IsNot64BitOperatingSystem");
                }
            }
        }

        public bool IsPatientReportOneEnabled
        {
            get
            {
                return _isPatientReportOneEnabled;
            }

            set
            {
                if (_isPatientReportOneEnabled != value)
                {
                    _isPatientReportOneEnabled = value;
                    OnPropertyChanged("IsPatientReportOneEnabled");
                }
            }
        }

        public bool IsPatientDataPrintEnabled
        {
            get
            {
                return _isPatientDataPrintEnabled;
            }

            set
            {
                if (_isPatientDataPrintEnabled != value)
                {
                    _isPatientDataPrintEnabled = value;
                    OnPropertyChanged("IsPatientDataPrintEnabled");
                }
            }
        }

        public bool IsPatientReportTwoEnabled
        {
            get
            {
                return _isPatientReportTwoEnabled;
            }
            set
            {
                if (_isPatientReportTwoEnabled != value)
                {
                    _isPatientReportTwoEnabled = value;
                    OnPropertyChanged("IsPatientReportTwoEnabled");
                }
            }
        }

        public bool IsPatientReportSpeechEnabled
        {
            get
            {
                return _isPatientReportSpeechEnabled;
            }

            set
            {
                if (_isPatientReportSpeechEnabled != value)
                {
                    _isPatientReportSpeechEnabled = value;
                    OnPropertyChanged("IsPatientReportSpeechEnabled");
                }
            }
        }
        #endregion

        #region commands

        private ICommand _menuNoahHelpCommand;
        public ICommand MenuNoahHelpCommand
        {
            get
            {
                // The command is created on first read and reused on every later read. Every
                // command below that has a private backing field follows the same lazy pattern.
                if (_menuNoahHelpCommand == null)
                {
                    _menuNoahHelpCommand = new DelegateCommand<object>(OnMenuNoahHelpCommand);
                }
                return _menuNoahHelpCommand;
            }
        }

        private ICommand _menuOnlineSupportCommand;
        public ICommand MenuOnlineSupportCommand
        {
            get
            {
                if (_menuOnlineSupportCommand == null)
                {
                    _menuOnlineSupportCommand = new DelegateCommand<object>(OnMenuOnlineSupportCommand);
                }
                return _menuOnlineSupportCommand;
            }
        }

        private ICommand _menuCheckForUpdateCommand;
        public ICommand MenuCheckForUpdateCommand
        {
            get
            {
                if (_menuCheckForUpdateCommand == null)
                {
                    _menuCheckForUpdateCommand = new DelegateCommand<object>(OnMenuCheckForUpdateCommand);
                }
                return _menuCheckForUpdateCommand;
            }
        }

        /// <summary>
        /// These auto-properties have public setters and are not created in this class. They stay
        /// null until the owner of this view model assigns them, and a menu item bound to a null
        /// command has no command to run.
        /// </summary>
        public ICommand MenuShowArchivedActionsCommand { get; set; }
        public ICommand MenuConfigModuleBarCommand { get; set; }

        public ICommand MenuMixedViewCommand { get; set; }
        public ICommand MenuNoahConfigWizardCommand { get; set; }
        public ICommand MenuListViewCommand { get; set; }
        public ICommand MenuDetailViewCommand { get; set; }
        public ICommand MenuPatientDataSetupCommand { get; set; }
        public ICommand MenuCustomReportText { get; set; }
        public ICommand MenuPrintPatientReportLogo { get; set; }
        public ICommand MenuRemovePrintPatientReportLogo { get; set; }

        private ICommand _menuChangePasswordCommand;
        public ICommand MenuChangePasswordCommand
        {
            get
            {
                if (_menuChangePasswordCommand == null)
                {
                    _menuChangePasswordCommand = new DelegateCommand<object>(OnMenuChangePasswordCommand);
                }

                return _menuChangePasswordCommand;
            }
        }

        private ICommand _menuNetworkDiagnosticsCommand;
        public ICommand MenuNetworkDiagnosticsCommand
        {
            get
            {
                if (_menuNetworkDiagnosticsCommand == null)
                {
                    _menuNetworkDiagnosticsCommand = new DelegateCommand<object>(OnMenuNetworkDiagnosticsCommand);
                }
                return _menuNetworkDiagnosticsCommand;
            }
        }

        private ICommand _menuDatabaseBackupCommand;
        public ICommand MenuDatabaseBackupCommand
        {
            get
            {
                if (_menuDatabaseBackupCommand == null)
                {
                    _menuDatabaseBackupCommand = new DelegateCommand<object>(OnMenuDatabaseBackupCommand);
                }
                return _menuDatabaseBackupCommand;
            }
        }

        private ICommand _menuUserAdministrationCommand;

        public ICommand MenuUserAdministrationCommand
        {
            get
            {
                if (_menuUserAdministrationCommand == null)
                {
                    _menuUserAdministrationCommand = new DelegateCommand<object>(OnMenuUserAdministrationCommand);
                }
        
                return _menuUserAdministrationCommand;
            }
        }

        private ICommand _menuServerProfilesCommand;
        public ICommand MenuServerProfilesCommand
        {
            get
            {
                if (_menuServerProfilesCommand == null)
                {
                    _menuServerProfilesCommand = new DelegateCommand<object>(OnMenuServerProfilesCommand);
                }

                return _menuServerProfilesCommand;
            }
        }

        private ICommand _menuLogViewerCommand;
        public ICommand MenuLogViewerCommand
        {
            get
            {
                if (_menuLogViewerCommand == null)
                {
                    _menuLogViewerCommand = new DelegateCommand<object>(OnMenuLogViewerCommand);
                }

                return _menuLogViewerCommand;
            }
        }

        private ICommand _menuNoahConsoleCommand;

        public ICommand MenuNoahConsoleCommand
        {
            get
            {
                if (_menuNoahConsoleCommand == null)
                {
                    _menuNoahConsoleCommand = new DelegateCommand<object>(OnMenuNoahConsoleCommand);
                }

                return _menuNoahConsoleCommand;
            }
        }


        private ICommand _menuAboutNoahCommand;
        public ICommand MenuAboutNoahCommand
        {
            get
            {
                if (_menuAboutNoahCommand == null)
                {
                    _menuAboutNoahCommand = new DelegateCommand<object>(OnMenuAboutNoahClick);
                }
                return _menuAboutNoahCommand;
            }
        }

        private ICommand _menuInstallNoah2ModuleCommand;

        /// <summary>
        /// MenuInstallNoah2ModuleCommand
        /// </summary>
        public ICommand MenuInstallNoah2ModuleCommand
        {
            get
            {
                if (_menuInstallNoah2ModuleCommand == null)
                {
                    // The handler asks the user to confirm first and then asks the server's module
                    // collection to run the install.
                    _menuInstallNoah2ModuleCommand = new DelegateCommand<object>(OnInstallNoah2ModuleClick);
                }

                return _menuInstallNoah2ModuleCommand;
            }
        }

        private ICommand _menuNotImplementedCommand;
        public ICommand MenuNotImplementedCommand
        {
            get
            {
                if (_menuNotImplementedCommand == null)
                {
                    _menuNotImplementedCommand = new DelegateCommand<object>(OnMenuNotImplementedClick);
                }

                return _menuNotImplementedCommand;
            }
        }

        private ICommand _menuCloseNoahCommand;
        public ICommand MenuCloseNoahCommand
        {
            get
            {
                if (_menuCloseNoahCommand == null)
                {
                    // The menu passes the window to close as the command parameter; see
                    // OnMenuCloseNoahClick.
                    _menuCloseNoahCommand = new DelegateCommand<object>(OnMenuCloseNoahClick);
                }

                return _menuCloseNoahCommand;
            }

        }
        

        private ICommand _menuAdminEmailCommand;
        public ICommand MenuAdminEmailCommand
        {
            get
            {
                if (_menuAdminEmailCommand == null)
                {
                    _menuAdminEmailCommand = new DelegateCommand<object>(OnMenuAdminEmailClick);
                }
                return _menuAdminEmailCommand;
            }

        }

        private ICommand _menuModuleLaunchCommand;
        public ICommand MenuModuleLaunchCommand
        {
            get
            {
                if (_menuModuleLaunchCommand == null)
                {
                    _menuModuleLaunchCommand = new DelegateCommand<object>(OnMenuModuleLaunchClick);
                }
                return _menuModuleLaunchCommand;
            }
            // Unlike the other lazy commands, this one can be replaced from outside. Once a
            // non-null command is set, the getter returns it instead of the default launch
            // handler. Setting null makes the next read create the default handler again.
            set
            {
                if (_menuModuleLaunchCommand != value)
                {
                    _menuModuleLaunchCommand = value;
                }
            }

        }

        /// <summary>
        /// The patient, import, export, language and print commands are assigned from outside, like
        /// the view commands above.
        /// </summary>
        public ICommand MenuImportPatientsCommand { get; set; }

        public ICommand MenuExportPatientsCommand { get; set; }

        public ICommand MenuLanguageChangedCommand { get; set; }

        public ICommand MenuAddPatientCommand { get; set; }

        public ICommand MenuEditPatientCommand { get; set; }

        public ICommand MenuDeletePatientCommand { get; set; }

        public ICommand MenuPrintPatientDataCommand { get; set; }

        public ICommand MenuPrintPatientReportSeparateCommand { get; set; }

        public ICommand MenuPrintPatientReportBineuralCommand { get; set; }

        public ICommand MenuPrintPatientReportSpeechCommand { get; set; }


        #endregion

        #region methods

        private void OnMenuNotImplementedClick(object obj)
        {
            // The text is fixed and shown as is, without the resource lookup the other error
            // messages use.
            CustomMessageBox.Show("This functionality is NOT IMPLEMENTED YET.");
        }

        /// <summary>
        /// Populate a list of modules currently installed
        /// </summary>
        private void OnFileOpenSubmenuOpenedAction(Object obj)
        {
            try
            {
                // The server is queried only when a module event has marked the list stale or no
                // load has succeeded yet; otherwise the cached InstalledModules is shown as it is.
                if (this.IsModuleListPopulated == false)
                {
                    GetModules();
                }
            }
            catch (Exception ex)
            {
                // In this class every log call gets its logger from the MainWindowViewModel type,
                // so all of these entries appear under that logger's name.
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnFileOpenSubmenuOpenedAction()" + ex);

                ShowExceptionErrorMessage();
            }
        }

        /// <summary>
        /// Get and populate the list of modules from the business API server
        /// </summary>
        private void GetModules()
        {
            // A null collection leaves both the old list and the flag unchanged, so the next File
            // > Open tries again.
            Modules modules = _businessServer.Modules;
            if (modules == null)
            {
                return;
            }

            // A new list is filled and then set, so the InstalledModules setter raises its change
            // notification and the bound submenu shows the new entries.
            List<Module> installedModules = new List<Module>();
            // An empty collection still yields a new, empty list and marks the list as populated,
            // so no further load happens until a module event clears the flag.
            if (modules.Count != 0)
            {
                foreach (Module module in modules)
                {
                    installedModules.Add(module);
                }
            }
            InstalledModules = installedModules;

            // The flag is set last, so an exception while enumerating leaves it false and the load
            // is retried the next time the submenu opens.
            IsModuleListPopulated = true;
        }

        /// <summary>
        /// Populate the list of supported languages that is also configurable
        /// </summary>
        /// <param name="obj"></param>
        private void OnLanguageSubmenuOpenedAction(Object obj)
        {
            try
            {
                // clear previous list
                Languages = new List<Language>();

                // Get access to all supported languages
                Languages = _languageSettings.Languages;

                // This must follow the assignment above, because it looks for the check mark in
                // the list that was just assigned.
                SetLanguageMenuAsSelected();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnLanguageSubmenuOpenedAction()" + ex);

                ShowExceptionErrorMessage();
            }
        }

        /// <summary>
        /// Open the install module
        /// </summary>
        /// <param name="obj"></param>
        private void OnInstallNoah2ModuleClick(Object obj)
        {
            try
            {
                string textMessage =
                    DefaultConfigurationData.GetResourceByName("MenuBarRes:tbTextMessageBeforeInstallModulesScreen");

                // The box offers only an OK button. The install starts only when it reports OK,
                // and any other result skips the install without an error.
                MessageBoxResult result = CustomMessageBox.Show(textMessage, string.Empty, MessageBoxButton.OK, MessageBoxImage.Exclamation);

                if (result == MessageBoxResult.OK)
                {
                    // If the Modules property returns null here, the resulting exception is caught
                    // by the general handler below and shows the generic message.
                    _businessServer.Modules.InstallNoah2Module();
                }
            }
            catch (Win32Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel::OnInstallNoah4ModuleClick()" + ex);

                // Each of the specific catches passes its own resource key, so process-start
                // failures, disposed objects and missing files each get their own localized text;
                // any other exception gets the generic message.
                ShowExceptionErrorMessage("noah4GuiWin32Exception");
            }
            catch (ObjectDisposedException ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel::OnInstallNoah4ModuleClick()" + ex);

                ShowExceptionErrorMessage("noah4GuiobjectDisposedException");
            }
            catch (FileNotFoundException ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel::OnInstallNoah4ModuleClick()" + ex);

                ShowExceptionErrorMessage("noah4GuifileNotFoundException");
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel::OnInstallNoah4ModuleClick()" + ex);

                ShowExceptionErrorMessage();
            }
        }

        /// <summary>
        /// Open the User Administration windows.
        /// </summary>
        /// <param name="obj"></param>
        private void OnMenuUserAdministrationCommand(Object obj)
        {
            try
            {
                // The console requests in this class differ only in the action value; the icon,
                // the empty string and the -1 argument are the same in each.
                _businessServer.NoahConsoleActionRequest(BusinessAPI.NoahConsoleAction.USER_ADMINISTRATION, BusinessAPI.NoahConsoleActionIcon.DEFAULT_ICON, string.Empty, -1);
            }
            catch (Exception ex)
            {
                // Failures here are only logged, and the user sees no message box.
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuUserAdministrationCommand()" + ex);
            }
        }

        /// <summary>
        /// Open the Backup windows
        /// </summary>
        /// <param name="obj"></param>
        private void OnMenuDatabaseBackupCommand(Object obj)
        {
            try
            {
                _businessServer.NoahConsoleActionRequest(BusinessAPI.NoahConsoleAction.DATABASE_BACKUP, BusinessAPI.NoahConsoleActionIcon.DEFAULT_ICON, string.Empty, -1);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuDatabaseBackupCommand()" + ex);
                // Unlike the user-administration request, a failed backup request also shows the
                // generic error box.
                ShowExceptionErrorMessage();
            }
        }

        /// <summary>
        /// Open the NOAH console windows
        /// </summary>
        /// <param name="obj"></param>
        private void OnMenuNoahConsoleCommand(Object obj)
        {
            try
            {
                _businessServer.NoahConsoleActionRequest(BusinessAPI.NoahConsoleAction.NOAH_CONSOLE, BusinessAPI.NoahConsoleActionIcon.DEFAULT_ICON, string.Empty, -1);
            }
            catch (Win32Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuNoahConsoleCommand() " + ex);

                // The same resource keys as in the install handler map each failure type to its
                // own message; the general catch below only logs.
                ShowExceptionErrorMessage("noah4GuiWin32Exception");
            }
            catch (ObjectDisposedException ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuNoahConsoleCommand() " + ex);

                ShowExceptionErrorMessage("noah4GuiobjectDisposedException");
            }
            catch (FileNotFoundException ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuNoahConsoleCommand() " + ex);

                ShowExceptionErrorMessage("noah4GuifileNotFoundException");
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuNoahConsoleCommand() " + ex);
            }
        }

        /// <summary>
        /// Open the log viewer windows.
        /// </summary>
        /// <param name="obj"></param>
        private void OnMenuLogViewerCommand(Object obj)
        {
            try
            {
                _businessServer.NoahConsoleActionRequest(BusinessAPI.NoahConsoleAction.LOG_VIEWER, BusinessAPI.NoahConsoleActionIcon.DEFAULT_ICON, string.Empty, -1);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                // This handler, like the network diagnostics one, only logs failures.
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuLogViewerCommand() " + ex);
            }
        }

        /// <summary>
        /// Open the network diagnotics windows.
        /// </summary>
        /// <param name="obj"></param>
        private void OnMenuNetworkDiagnosticsCommand(Object obj)
        {
            try
            {
                _businessServer.NoahConsoleActionRequest(BusinessAPI.NoahConsoleAction.NETWORK_DIAGNOSTICS, BusinessAPI.NoahConsoleActionIcon.DEFAULT_ICON, string.Empty, -1);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuNetworkDiagnosticsCommand() " + ex);
            }
        }

        /// <summary>
        /// Start a processes based on a supplied filename
        /// </summary>
        private void LaunchProcess(string filename)
        {
            try
            {
                // if the file is not beside this assembly, fall back to the Noah install directory
                string noahModuleDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                if (File.Exists(Path.Combine(noahModuleDirectory, filename)) == false)
                {
                    // This returns null when the key or the value is missing. Path.Combine then
                    // throws ArgumentNullException, which is logged and rethrown below.
                    noahModuleDirectory = GetNoah4InstallDir();
                }

                Process.Start(Path.Combine(noahModuleDirectory, filename));
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel::LaunchProcess() " + ex);
                // The bare throw keeps the original stack trace, so the caller gets the real
                // failure after it has been logged here.
                throw;
            }
        }

        /// <summary>
        /// fetch  the NOAH install directory from client registry
        /// </summary>
        /// <returns>NoahInstallDir value from registry</returns>
        private static string GetNoah4InstallDir()
        {
            string noah4InstallDir = null;
            // OpenSubKey without a writable flag opens the key read-only, and the using block
            // disposes it. A missing key, or a value that is not a string, returns null.
            using (var registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PRIVEVEX\NOAH\Version 4"))
            {
                if (registryKey != null)
                {
                    noah4InstallDir = registryKey.GetValue("NoahInstallDir") as string;
                }
            }

            return noah4InstallDir;
        }

        /// <summary>
        /// Display information about the windowss
        /// </summary>
        private void OnMenuAboutNoahClick(Object obj)
        {
            try
            {
                // The feature use is recorded before the window is built, so it is counted even if
                // creating the window fails.
                EQATECLogGUI.Log(DataCollectorFeatureLog.HELP_ABOUT_FUNCTION);

                Window aboutWindow = new AboutNoahWindow();
                AboutNoahWindowViewModel viewModel = new AboutNoahWindowViewModel(_businessServer.LicenseInfo);

                aboutWindow.DataContext = viewModel;

                // ShowDialog blocks until the About window closes; only exceptions thrown up to
                // then are caught and logged.
                aboutWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel::OnMenuAboutNoahClick()" + ex);
            }

        }

        private void OnMenuCloseNoahClick(Object obj)
        {
            // The command parameter must be the window itself. Any other value, including null, is
            // logged and no window closes.
            var window = obj as Window;
            if (window != null)
            {
                window.Close();
            }
            else
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel::OnMenuCloseNoahClick(): object passed was null ");
            }
        }

        /// <summary>
        /// Set the current Language Menu item as Checked
        /// </summary>
        public void SetLanguageMenuAsSelected()
        {
            try
            {
                // Find returns the first entry whose ID equals the server's current LanguageID. If
                // none matches, the existing check marks are left exactly as they were.
                Language language = Languages.Find(x => x.ID == _businessServer.LanguageID);

                if (language != null)
                {
                    // Every entry is cleared before one is set, so exactly one language is
                    // checked, even when the list instance still carries a check mark from an
                    // earlier opening.
                    foreach (Language lang in Languages)
                    {
                        lang.IsChecked = false;
                    }

                    language.IsChecked = true;
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.SetLanguageMenuAsSelected()" + ex);
            }
        }

        /// <summary>
        /// Display the Admin Email Window
        /// </summary>
        /// <param name="obj"></param>
        private void OnMenuAdminEmailClick(Object obj)
        {
            try
            {
                // If the parameter is not a Window, the cast gives null and the dialog opens
                // without an owner instead of failing.
                var ownerWindow = obj as Window;

                // The dialog's view model gets the same server instance, so changes it makes go to
                // the shared server object.
                var viewModel = new AdminEmailWindowViewModel(_businessServer);
                var adminEmailWindow = new AdminEmailWindow();
                adminEmailWindow.DataContext = viewModel;
                adminEmailWindow.Owner = ownerWindow;
                adminEmailWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuAdminEmailClick()" + ex);
                ShowExceptionErrorMessage();
            }
        }

        private void OnMenuModuleLaunchClick(object obj)
        {
            // Parameters that are not a Module are ignored without logging.
            var module = obj as Module;
            if (module == null)
            {
                return;
            }

            // Dispatcher.Invoke runs the launch synchronously on the UI thread at DataBind
            // priority. The caller waits for it to finish, and the message boxes in the catch
            // blocks are created on the UI thread.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.DataBind, new ThreadStart(() =>
            {
                try
                {
                    // Null is passed, so the module is launched with no action attached.
                    module.LaunchWithAction(null);
                }
                catch (Noah_E_Module_Already_LaunchedException)
                {
                    // less severity, so no business server exception written in log, we write the error to log from user interface layer
                    int code;
                    string title, text;

                    // The error title and text are looked up in the server's current language, and
                    // the numeric code is not used.
                    DefaultConfigurationData.GetEmbeddedError("Noah_E_Module_Already_LaunchedException", out code, out title, out text, _businessServer.LanguageID);
                    CustomMessageBox.Show(text, title, MessageBoxButton.OK, MessageBoxImage.Stop);
                }
                catch (Exception ex)
                {
                    // log exception
                    ShowExceptionErrorMessage();
                    ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                    log.Debug("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuModuleLaunchClick " + ex);
                }
            }));
        }

        private void OnMenuServerProfilesCommand(Object obj)
        {
            try
            {
                // This dialog's view model is built without the server object, unlike the admin
                // email and password dialogs.
                var vM = new ServerProfilesControlViewModel();
                var serverProfilesWindow = new ServerProfilesWindow();
                serverProfilesWindow.DataContext = vM;
                serverProfilesWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuAdminEmailClick()" + ex);
            }
        }

        /// <summary>
        /// Show the window
        /// </summary>
        /// <param name="obj"></param>
        private void OnMenuChangePasswordCommand(Object obj)
        {
            try
            {
                // CurrentUser must be set. If it is null, the resulting exception is caught below
                // and only logged, and no window opens.
                var vM = new ChangePasswordWindowViewModel(_businessServer, _businessServer.CurrentUser.UserID);
                var changePasswordWindow = new ChangePasswordWindow();
                changePasswordWindow.DataContext = vM;
                changePasswordWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuChangePasswordCommand()" + ex);
            }
        }

        private void OnMenuCheckForUpdateCommand(Object obj)
        {
            try
            {
                EQATECLogGUI.Log(DataCollectorFeatureLog.HELP_CHECK_FOR_UPDATE);
                
                // The address is handed to Process.Start as a shell target, so it opens in the
                // default browser. If that fails, the error is logged and the generic box is
                // shown.
                Process.Start("http://www.vendor-support.example/tabid/2212/Default.aspx");
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuCheckForUpdateCommand()" + ex);
                ShowExceptionErrorMessage();
            }
        }

        private void OnMenuOnlineSupportCommand(Object obj)
        {
            try
            {
                EQATECLogGUI.Log(DataCollectorFeatureLog.HELP_ONLINE_SUPPORT);

                // Like the update check, the use is recorded before the browser is started, so it
                // is counted even if the start fails.
                Process.Start("http://www.vendor-support.example/Support/NOAHknowledgebase/Noah4Support/tabid/2179/Default.aspx");
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuOnlineSupportCommand()" + ex);
                ShowExceptionErrorMessage();
            }
        }
      
        /// <summary>
        /// obj is CommandParameter (ApplicationName) and will not be null
        /// Called when user selects "Help" from menu
        /// Will use command binding to call OnMenuNoahHelpCommand method
        /// </summary>
        /// <param name="obj"></param>
        private void OnMenuNoahHelpCommand(Object obj)
        {
            try
            {
                EQATECLogGUI.Log(DataCollectorFeatureLog.HELP_F1);

                // Will issue error if file fails to open
                if (Text.LoadHelpText(HelpTextID.NOAH4GUIHelp) == false)
                {
                    int errorCode;
                    string title, text;

                    // GetError fills the code, title and body from the key, but only the title and
                    // body are shown.
                    Text.GetError("noah4GUIHelpFileFailedToOpen", out errorCode, out title, out text);
                    CustomMessageBox.Show(text, title, MessageBoxButton.OK, MessageBoxImage.Stop);
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(MainWindowViewModel));
                log.Error("BusinessSystemControlsLibrary.Controls.MenuBarControlViewModel.OnMenuNoahHelpCommand()" + ex);
                ShowExceptionErrorMessage();
            }
        }

        /// <summary>
        /// Show Message Box with a generic error message, when something unforsesen occurred
        /// </summary>
        private void ShowExceptionErrorMessage()
        {
            // The generic overload uses one fixed key, so every caller without a more specific key
            // shows the same error box.
            int errorCode;
            string title, text;

            Text.GetError("noah4GUIEncounteredAnException", out errorCode, out title, out text);
            CustomMessageBox.Show(text, title, MessageBoxButton.OK, MessageBoxImage.Stop);
        }

        /// <summary>
        ///  Show Error Message
        /// </summary>
        private void ShowExceptionErrorMessage(string errorMessageToShow)
        {
            int errorCode;
            string title;
            string text;
            // The argument is a resource key, not display text; GetError turns it into a localized
            // title and body.
            Text.GetError(errorMessageToShow, out errorCode, out title, out text);

            CustomMessageBox.Show(
                text,
                title,
                MessageBoxButton.OK,
                MessageBoxImage.Stop);
        }
        #endregion methods
    }
}
