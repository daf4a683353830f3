/*
 * Builds the display text for an about dialog from a LicenseInfo and the Noah client version, with
 * each line prefixed by a localized label looked up by resource key. All values are computed once
 * in the constructor and exposed as change-notifying string properties. OkCommand closes the
 * dialog by setting DialogResult on the Window passed as the command parameter.
 */
using System.Collections.Generic;

using System.Windows;
using System.Windows.Input;

using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Implementation;

using Privevex.Noah.BusinessAPI;

namespace BusinessSystemControlsLibrary.ViewModel
{
    public class AboutNoahWindowViewModel : ViewModelBase
    {
        #region Commands

        private ICommand _okCommand;
        public ICommand OkCommand
        {
            get
            {
                // The command is created lazily on first read, and the same instance is returned
                // afterwards.
                if (_okCommand == null)
                {
                    _okCommand = new DelegateCommand<object>(OnOkCommand, false);
                }

                return _okCommand;
            }
        }

        #endregion

        #region Properties

        private string _noahVersion;
        public string NoahVersion
        {
            get { return _noahVersion; }
            set
            {
                // Change notification is raised only when the value actually differs, so assigning
                // the same text again is silent.
                if (_noahVersion != value)
                {
                    _noahVersion = value;
                    OnPropertyChanged("NoahVersion");
                }
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string _company;
        public string Company
        {
            get { return _company; }
            set
            {
                if (_company != value)
                {
                    _company = value;
                    OnPropertyChanged("Company");
                }
            }
        }

        private string _serialNo;
        public string SerialNo
        {
            get { return _serialNo; }
            set
            {
                if (_serialNo != value)
                {
                    _serialNo = value;
                    OnPropertyChanged("SerialNo");
                }
            }
        }

        private string _licenseType;
        public string LicenseType
        {
            get { return _licenseType; }
            set
            {
                if (_licenseType != value)
                {
                    _licenseType = value;
                    OnPropertyChanged("LicenseType");
                }
            }
        }

        private string _daysLeft;
        public string DaysLeft
        {
            get { return _daysLeft; }
            set
            {
                if (_daysLeft != value)
                {
                    _daysLeft = value;
                    OnPropertyChanged("DaysLeft");
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Each line is formatted as "label: value"; for example, Name becomes the tbName resource,
        /// a colon, then the first and last name separated by a space.
        /// </summary>
        public AboutNoahWindowViewModel(LicenseInfo licenseInfo)
        {
            this.NoahVersion = GetNoahVersion();
            this.Name = string.Format("{0}: {1} {2}", DefaultConfigurationData.GetResourceByName("MiscRes:tbName"),
                                                      licenseInfo.FirstName, licenseInfo.LastName);
            this.Company = string.Format("{0}: {1}", DefaultConfigurationData.GetResourceByName("MiscRes:tbCompany"),
                                                     licenseInfo.Company);
            this.SerialNo = string.Format("{0}: {1}", DefaultConfigurationData.GetResourceByName("MiscRes:tbSerialNo"),
                                                      licenseInfo.SerialNumber);
            // The numeric license type is mapped to a name through _licenseTypeDict; an unmapped
            // value yields null, which string.Format renders as nothing after the label.
            this.LicenseType = string.Format("{0}: {1}", DefaultConfigurationData.GetResourceByName("MiscRes:tbLicenseType"),
                                                         GetLicenseType(licenseInfo.LicenseType));
            
            // A DaysLeft of zero leaves the DaysLeft property null, so no days-left text is
            // produced; any other value, including a negative one, is shown.
            if (licenseInfo.DaysLeft != 0)
            {
                this.DaysLeft = string.Format("{0}: {1}", DefaultConfigurationData.GetResourceByName("MiscRes:tbDaysLeft"),
                                                          licenseInfo.DaysLeft);
            }
        }

        #endregion

        #region Private methods
        
        private string GetNoahVersion()
        {
            // Queries the business API for the client's properties each time it is called; only
            // the constructor calls this method.
            NoahProperties noahProperties = BusinessAPI.GetNoahProperties();

            // The resource string is used as a composite format with two arguments: the dotted
            // major.minor.build string and the file private part.
            string format = DefaultConfigurationData.GetResourceByName("MiscRes:tbNoahVersion");
            string currentVersion = noahProperties.ClientVersion.FileMajorPart + "." + noahProperties.ClientVersion.FileMinorPart + "." + noahProperties.ClientVersion.FileBuildPart;
            string customerVersion = noahProperties.ClientVersion.FilePrivatePart.ToString();

            return string.Format(format, currentVersion, customerVersion);
        }

        /// <summary>
        /// Keys 0–7 and 10–17 map to the same eight names, so both the plain and the alternate
        /// numbering resolve; the trailing comments mark which group is which.
        /// </summary>
        private readonly Dictionary<long, string> _licenseTypeDict = new Dictionary<long, string>()
	    {
            {0,"Demo"},
            {1,"NOAHSystem"}, {2,"NOAHEngine"}, {3,"Research"}, {4,"Sales"}, {5,"Developer"}, {6,"NOAHSystemENT"}, {7,"NOAHEngineENT"}, //LicenseType
            {10,"Demo"},
            {11,"NOAHSystem"}, {12,"NOAHEngine"}, {13,"Research"}, {14,"Sales"}, {15,"Developer"}, {16,"NOAHSystemENT"}, {17,"NOAHEngineENT"} //AlternateLicenseType
	    };

        private string GetLicenseType(short licenseType)
        {
            string licenceTypeString;

            // The short argument is widened to long for the lookup; on a miss TryGetValue leaves
            // the out value null, so the method returns null rather than throwing.
            _licenseTypeDict.TryGetValue(licenseType, out licenceTypeString);

            return licenceTypeString;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Called when ok button clicked.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void OnOkCommand(object obj)
        {
            // obj is expected to be the dialog Window; setting DialogResult on a window shown with
            // ShowDialog closes it.
            var window = obj as Window;
            window.DialogResult = false;
        }

        #endregion
    }
}
