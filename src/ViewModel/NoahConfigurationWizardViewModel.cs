/*
 * Backs the configuration wizard: it preselects a language and region from the current culture and
 * holds the server choices the wizard pages bind to. The flags interact through their setters.
 * Choosing standalone or local-or-remote marks a server type as selected, and a server name keeps
 * that mark in step with whether the name is empty. Choosing remote clears the mark while no name
 * is set. Two commands let the user pick a server from a locator window and test whether it can be
 * reached, with IsProcessing raised during the test.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Controls;
using BusinessSystemExternalControlsLibrary.Implementation;
using CommonControlsLibrary;
using CommonControlsLibrary.Model;
using NoahNetworkVerification;
using System.Diagnostics;
using System.Globalization;
using log4net;

namespace BusinessSystemControlsLibrary.ViewModel
{
    public class NoahConfigurationWizardViewModel : ViewModelBase
    {
        //Variables
        bool _isStandalone;
        bool _isRemoteNoahServer;
        bool _isNoahServerTypeSelected;
        bool _isLocalOrRemoteNoahServer;
        bool _isProcessing;
        bool _useInternetUpdate;
        bool _useInternetUpdateServer;

        ICommand _browseNoahServerCommand = null;
        ICommand _testNoahServerCommand = null;

        string _noahServerName;
        List<Language> _languages;
        Language _selectedLanguage;

        List<Language> _regions;
        Language _selectedRegion;

        LanguageSettings _languageSettings;

        #region Public Properties
        /// <summary>
        /// Raised around the server test; the setter notifies only on a real change.
        /// </summary>
        public bool IsProcessing
        {
            get { return _isProcessing; }
            set
            {
                if (_isProcessing != value)
                {
                    _isProcessing = value;
                    this.OnPropertyChanged("IsProcessing");
                }
            }
        }

        /// <summary>
        /// Any change, to true or to false, sets IsNoahServerTypeSelected to true.
        /// </summary>
        public bool IsStandalone
        {
            get
            {
                return _isStandalone;
            }
            set
            {
                if (_isStandalone != value)
                {
                    _isStandalone = value;

                    this.IsNoahServerTypeSelected = true;

                    this.OnPropertyChanged("IsStandalone");
                }
            }
        }

        public bool UseInternetUpdate
        {
            get
            {
                return _useInternetUpdate;
            }
            set
            {
                if (_useInternetUpdate != value)
                {
                    _useInternetUpdate = value;

                    this.OnPropertyChanged("UseInternetUpdate");
                }
            }
        }

        /// <summary>
        /// The getter returns a constant false whatever was set; the setter only stores the field
        /// and raises the change notice.
        /// </summary>
        public bool UseInternetUpdateServer
        {
            get
            {
                return false;
            }
            set
            {
                if (_useInternetUpdateServer != value)
                {
                    _useInternetUpdateServer = value;

                    this.OnPropertyChanged("UseInternetUpdateServer");
                }
            }
        }
        /// <summary>
        /// A switch in either direction while NoahServerName is null or empty clears
        /// IsNoahServerTypeSelected; when a name is set, the mark is left as it is.
        /// </summary>
        public bool IsRemoteNoahServer
        {
            get
            {
                return _isRemoteNoahServer;
            }
            set
            {
                if (_isRemoteNoahServer != value)
                {
                    _isRemoteNoahServer = value;

                    if (string.IsNullOrEmpty(this.NoahServerName))
                    {
                        this.IsNoahServerTypeSelected = false;
                    }

                    this.OnPropertyChanged("IsRemoteNoahServer");
                }
            }
        }

        public bool IsLocalOrRemoteNoahServer
        {
            get
            {
                return _isLocalOrRemoteNoahServer;
            }
            // Any change also sets IsNoahServerTypeSelected and calls the UseInternetUpdateServer
            // setter with true.
            set
            {
                if (_isLocalOrRemoteNoahServer != value)
                {
                    _isLocalOrRemoteNoahServer = value;
                    this.IsNoahServerTypeSelected = true;
                    this.UseInternetUpdateServer = true;

                    this.OnPropertyChanged("IsLocalOrRemoteNoahServer");
                }
            }
        }

        public bool IsNoahServerTypeSelected
        {
            get
            {
                return _isNoahServerTypeSelected;
            }
            set
            {
                if (_isNoahServerTypeSelected != value)
                {
                    _isNoahServerTypeSelected = value;

                    this.OnPropertyChanged("IsNoahServerTypeSelected");
                }
            }
        }

        /// <summary>
        /// The selection mark follows the name: "" or null clears it, and any other text, even
        /// whitespace, sets it.
        /// </summary>
        public string NoahServerName
        {
            get
            {
                return _noahServerName;
            }
            set
            {
                if (_noahServerName != value)
                {
                    _noahServerName = value;

                    if (string.IsNullOrEmpty(_noahServerName))
                    {
                        this.IsNoahServerTypeSelected = false;
                    }
                    else
                    {
                        this.IsNoahServerTypeSelected = true;
                    }

                    this.OnPropertyChanged("NoahServerName");
                }
            }
        }

        public List<Language> Languages
        {
            get
            {
                return _languages;
            }
            set
            {
                if (_languages != value)
                {
                    _languages = value;
                    this.OnPropertyChanged("Languages");
                }
            }
        }

        public List<Language> Regions
        {
            get
            {
                return _regions;
            }
            set
            {
                if (_regions != value)
                {
                    _regions = value;
                    this.OnPropertyChanged("Regions");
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
                    this.OnPropertyChanged("SelectedLanguage");
                }
            }
        }

        public Language SelectedRegion
        {
            get
            {
                return _selectedRegion;
            }
            set
            {
                if (_selectedRegion != value)
                {
                    _selectedRegion = value;
                    this.OnPropertyChanged("SelectedRegion");
                }
            }
        }

        /// <summary>
        /// Like TestNoahServerCommand, created on first read and reused afterward.
        /// </summary>
        public ICommand BrowseNoahServerCommand
        {
            get
            {
                if (_browseNoahServerCommand == null)
                    _browseNoahServerCommand = new DelegateCommand<object>(this.OnBrowseNoahServerCommand);

                return _browseNoahServerCommand;
            }
        }

        public ICommand TestNoahServerCommand
        {
            get
            {
                if (_testNoahServerCommand == null)
                    _testNoahServerCommand = new DelegateCommand<object>(this.OnTestNoahServerCommand);

                return _testNoahServerCommand;
            }
        }

        #endregion

        #region Construction
        /// <summary>
        /// languageSettings must not be null. Both lists are assigned before
        /// SelectedLanguageAndRegion runs, because it searches both.
        /// </summary>
        public NoahConfigurationWizardViewModel(LanguageSettings languageSettings)
        {
            //set languages
            _languageSettings = languageSettings;

            Languages = _languageSettings.Languages;
            Regions = _languageSettings.GetAllRegions();

            SelectedLanguageAndRegion();
        }
        #endregion


        #region Private Functions
        /// <summary>
        /// Picks a language in up to four steps: an exact match on the current culture's LCID, then
        /// the ID with the same primary language and default sublanguage, then any entry with the
        /// same two-letter ISO language name, then ID 1033. The result may still be null if none
        /// matches. With no languages it also returns before choosing a region; otherwise Regions
        /// must be non-null.
        /// </summary>
        private void SelectedLanguageAndRegion()
        {
            if (Languages == null || Languages.Count == 0)
                return;

            // Store information about the computer's culture setting.
            CultureInfo ci = CultureInfo.CurrentCulture;
            
            //set language
            var currentLang = Languages.Find(x => (x.ID == ci.LCID));
            if (currentLang == null)
            {
                // Keeping the low ten bits keeps the primary language, and adding 1024 sets the
                // sublanguage to 1; for example, LCID 2057 has low bits 9 and gives 1033.
                var parentLCID = (ci.LCID & 1023) + 1024;
                currentLang = Languages.Find(x => (x.ID == parentLCID));
                // new CultureInfo throws for an unsupported id, such as the one a user-defined
                // culture gives, or an unknown id in the list; English below is then taken.
                if(currentLang == null)
                {
                    try
                    {
                        // An exception from any entry ends the whole Find, so entries after it are
                        // not compared.
                        currentLang = Languages.Find(x => (new CultureInfo(x.ID).TwoLetterISOLanguageName == new CultureInfo(parentLCID).TwoLetterISOLanguageName));
                    }
                    catch (ArgumentException) { }
                }
            }
            //if the current laguages is nill
            //Set then default value "ENU-English"
            if (currentLang == null)
                currentLang = Languages.Find(x => (x.ID == 1033));

            this.SelectedLanguage = currentLang;

            //set region
            Language currentRegion = this.Regions.Find(x => (x.ID == ci.LCID));

            // new RegionInfo throws for a neutral or user-defined culture, or for a list entry
            // without a region; the default region below is then taken.
            if (currentRegion == null)
            {
                try
                {
                    // Region IDs are matched by two-letter ISO region name, so another culture of
                    // the same country counts; as above, an exception from any entry ends the
                    // search.
                    currentRegion = this.Regions.Find(x => ( new RegionInfo(x.ID).TwoLetterISORegionName == new RegionInfo(ci.LCID).TwoLetterISORegionName));
                }
                catch (ArgumentException) { }
            }
            //if the current region is nill
            //Set then default value "US-English"
            if (currentRegion == null)
                currentRegion = this.Regions.Find(x => (x.ID == 1033));

            // SelectedRegion can end up null when no region matches and no entry has ID 1033.
            this.SelectedRegion = currentRegion;

            return;
        }

        /// <summary>
        /// The locator window runs modally, and the name is then read from the static
        /// ServerProperty, whatever value it holds. Assigning it through the NoahServerName setter
        /// also updates the selection mark. Failures are logged at debug level.
        /// </summary>
        private void OnBrowseNoahServerCommand(object sender)
        {
            try
            {
                ServerLocatorWindow server = new ServerLocatorWindow();
                server.ShowDialog();

                this.NoahServerName = ServerProperty.ServerName;
            }
            catch (Exception ex)
            {
                Logger.log.Debug("BusinessSystemControlsLibrary.ViewModel.NoahConfigurationWizardViewModel.OnBrowseNoahServerCommand()" + ex);
            }
        }

        private void OnTestNoahServerCommand(object sender)
        {
            // The message starts as the failure text built around the server name and is replaced
            // only when the test passes. These lookups run outside the try, so an error in them
            // reaches the caller.
            string msg = PRIVEVEX.Noah.CommonUtil.Text.Get("ConfigWizardRes:noahServer") + NoahServerName + PRIVEVEX.Noah.CommonUtil.Text.Get("ConfigWizardRes:noahServerTestFailed");
            string caption = PRIVEVEX.Noah.CommonUtil.Text.Get("ConfigWizardRes:verifiering");

            try
            {
                this.IsProcessing = true;

                NetworkTest networkTest = new NetworkTest();
                networkTest.GetNetworkInfoforClient();

                bool isNetworkAvailable = networkTest.isAnyNetworkAvailable();

                // With no network available, the short-circuit skips the connection test and the
                // failure message stands.
                if (isNetworkAvailable && networkTest.IsNoahServerConnectable(this.NoahServerName))
                {
                    msg = PRIVEVEX.Noah.CommonUtil.Text.Get("ConfigWizardRes:noahServerTestOK");
                }

                // IsProcessing is cleared before the modal message box, so the busy state does not
                // stay shown while the box waits for the user.
                this.IsProcessing = false;
                CustomMessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception)
            {
                this.IsProcessing = false;
                int workstationNoahServerTestFailed_ID = 0;
                string workstationNoahServerTestFailed_Message = string.Empty;
                string workstationNoahServerTestFailed_Symptoms = string.Empty;

                PRIVEVEX.Noah.CommonUtil.Text.GetError("noahServerTestFailed", out workstationNoahServerTestFailed_ID, out workstationNoahServerTestFailed_Message, out workstationNoahServerTestFailed_Symptoms);
                // For example, ID 7, message "M" and symptoms "S" give "7: M \r\n\r\nS".
                string noahServerError = string.Format("{0}: {1} \r\n\r\n{2}", workstationNoahServerTestFailed_ID, workstationNoahServerTestFailed_Message, workstationNoahServerTestFailed_Symptoms);
                CustomMessageBox.Show(noahServerError);
            }
        }

        #endregion

    }
}
