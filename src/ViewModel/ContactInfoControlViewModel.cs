/*
 * Builds the contact text shown for the active patient and copies it to the clipboard on request.
 * GetFieldsValues walks the given fields and uses GetPropValue to read, through reflection, the
 * patient property named by each field's ID. Dates and gender are formatted, and the non-empty
 * values are joined into ContactInfo, one per line. The expand and collapse actions set the
 * control's height in the shared ViewProperties.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Controls;
using BusinessSystemExternalControlsLibrary.Converters;
using BusinessSystemExternalControlsLibrary.Implementation;
using BusinessSystemExternalControlsLibrary.Model;
using CommonControlsLibrary.Model;
using log4net;


namespace BusinessSystemControlsLibrary.ViewModel
{
    public class ContactInfoControlViewModel : ViewModelBase
    {
        //Commands
        ICommand _toClipboardCommand = null;

        #region Commands     
        /// <summary>
        /// Assigned by outside code; nothing in this class reads or runs it.
        /// </summary>
        public ICommand EditPatientCommand { get; set; }

        public ICommand ToClipboardCommand
        {
            get
            {
                if (_toClipboardCommand == null)
                    _toClipboardCommand = new DelegateCommand<object>(this.OnToClipboardCommand);

                return _toClipboardCommand;
            }
        }
        #endregion

        #region Public Properties
        public string ContactInfo
        {
            get
            {
                return _contactInfo;
            }
            set
            {
                if (_contactInfo != value)
                {
                    _contactInfo = value;
                    OnPropertyChanged("ContactInfo");
                }
            }
        }

        public ViewProperties ViewProperties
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

        public Patient ActivePatient
        {
            get
            {
                return _activePatient;
            }
            set
            {
                if (_activePatient != value)
                {
                    _activePatient = value;
                    OnPropertyChanged("ActivePatient");
                }
            }
        }

        public ObservableCollection<PatientField> NormalViewFields
        {
            get
            {
                return _normalViewFields;
            }
            set
            {
                if (_normalViewFields != value)
                {
                    _normalViewFields = value;
                    OnPropertyChanged("NormalViewFields");
                }
            }
        }

        #endregion

        #region Construction
        public ContactInfoControlViewModel(ViewProperties viewProperties)
        {
            this.ViewProperties = viewProperties;
        }
        #endregion

        #region Private Properties
        private string _contactInfo = string.Empty;
        private ViewProperties _viewProperties = null;
        private Patient _activePatient;
        private ObservableCollection<PatientField> _normalViewFields;
        #endregion

        #region Private Functions
        /// <summary>
        /// Names listed here are never looked up, so they never appear in the contact text, even
        /// when a field asks for them.
        /// </summary>
        private bool IgnoreProperty(string propName)
        {
            switch (propName)
            {
                //Ignore Complex Object - need changes in XML, if required
                case "ActivePatient":
                case "PatientNo":
                case "CreateDate":
                case "UserID":
                case "CreatedBy":
                case "Comments":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns null, meaning "leave out", for an ignored name, a property the patient type
        /// lacks, a null value, a DateTime equal to DateTime.MinValue, a gender other than 1 or 2,
        /// or a value whose text is empty or whitespace. src must not be null unless the name is
        /// ignored, or GetType throws.
        /// </summary>
        private object GetPropValue(BusinessSystemExternalControlsLibrary.Patient src, string propName)
        {
            if (IgnoreProperty(propName))
                return null;

            Type type = src.GetType();

            if (type == null)
                return null;

            PropertyInfo prop = type.GetProperty(propName);

            if (prop == null)
                return null;

            object value = prop.GetValue(src, null);

            if (value == null)
                return null;

            // Any other DateTime is formatted by BirthDateConverter, with no target type,
            // parameter or culture passed.
            if (value.GetType().FullName == "System.DateTime")
            {
                if (value.Equals(DateTime.MinValue))
                    return null;

                BirthDateConverter convertDateTimeToBirthDate = new BirthDateConverter();
                return convertDateTimeToBirthDate.Convert(value, null, null, null);
            }
            
            if (propName == "Gender")
            {
                // The gender is parsed from its text, so a value that is not an integer throws
                // FormatException here, which GetFieldsValues logs.
                var genderId = int.Parse(value.ToString());
                if (genderId == 1) //Male
                {
                    return DefaultConfigurationData.GetResourceByName("PatientDataRes:fieldMale");
                }
                else if (genderId == 2)//Female
                {
                    return DefaultConfigurationData.GetResourceByName("PatientDataRes:fieldFemale");
                }

                return null;
            }

            // Other values are returned as they are; the string concatenation in GetFieldsValues
            // turns them into text.
            if (string.IsNullOrWhiteSpace(value.ToString()))
                return null;
            else
                return value;
        }

        private void OnToClipboardCommand(object obj)
        {
            // Nothing is copied without an active patient, even when ContactInfo still holds text.
            if (this.ActivePatient != null)
                System.Windows.Clipboard.SetText(this.ContactInfo);
        }

        #endregion

        #region Public Functions
        /// <summary>
        /// Each value is followed by a newline, so two fields with values "A" and "B" give
        /// "A\nB\n", trailing newline included. ContactInfo is assigned only after the loop, so an
        /// exception on any field, or a null fields collection, logs an error and leaves the
        /// previous text in place.
        /// </summary>
        public void GetFieldsValues(ObservableCollection<PatientField> fields)
        {
            try
            {
                string textFields = "";

                object value;
                foreach (PatientField field in fields)
                {
                    value = GetPropValue(_activePatient, field.ID);

                    if (value != null)
                        textFields += (value + "\n");
                }

                this.ContactInfo = textFields;

            }
            catch (Exception ex)
            {
                Logger.log.Error("BusinessSystemControlsLibrary.ViewModel.ContactInfoControlViewModel.GetFieldsValues(): " + ex);
            }
        }

        /// <summary>
        /// When collapsed, the row is a fixed 35 pixels; an error such as a null ViewProperties is
        /// logged rather than thrown.
        /// </summary>
        public void OnCollapsedAction(object obj)
        {
            try
            {
                this.ViewProperties.ContactInfoControlHeight = new GridLength(35, GridUnitType.Pixel);
            }
            catch (Exception ex)
            {
                Logger.log.Error("BusinessSystemControlsLibrary.ViewModel.ContactInfoControlViewModel.OnCollapsedAction(): " + ex);
            }
        }

        public void OnExpandedAction(object obj)
        {
            try
            {
                // When expanded, the row takes one star share of the remaining grid space.
                this.ViewProperties.ContactInfoControlHeight = new GridLength(1, GridUnitType.Star);
            }
            catch (Exception ex)
            {
                Logger.log.Error("BusinessSystemControlsLibrary.ViewModel.ContactInfoControlViewModel.OnExpandedAction(): " + ex);
            }
        }
        #endregion

    }
}
