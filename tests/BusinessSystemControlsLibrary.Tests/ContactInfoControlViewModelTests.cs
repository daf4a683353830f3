/*
 * Checks how the contact-information view model builds its text. Each requested PatientField ID
 * names a Patient property, the fields are read in the order given, and each shown value becomes
 * one line ending in "\n".
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using BusinessSystemControlsLibrary.ViewModel;
using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Model;
using Xunit;

namespace BusinessSystemControlsLibrary.Tests
{
    public class ContactInfoControlViewModelTests
    {
        /// <summary>
        /// Builds a fresh view model with null view properties and sets the patient. Returns the
        /// text that GetFieldsValues produces for the listed field IDs.
        /// </summary>
        private static string ContactInfo(Patient patient, params string[] fieldIds)
        {
            var viewModel = new ContactInfoControlViewModel(null) { ActivePatient = patient };
            viewModel.GetFieldsValues(new ObservableCollection<PatientField>(fieldIds.Select(id => new PatientField { ID = id })));
            return viewModel.ContactInfo;
        }

        [Fact]
        public void GetFieldsValues_GivesOneLinePerFieldInTheGivenOrder()
        {
            var patient = new Patient { FirstName = "Robin", LastName = "Sample", City = "Exampleton" };

            Assert.Equal("Exampleton\nSample\nRobin\n", ContactInfo(patient, "City", "LastName", "FirstName"));
        }

        [Fact]
        public void GetFieldsValues_LeavesOutWhatIsIgnoredUnknownOrUnset()
        {
            var patient = new Patient { FirstName = "Robin", Address = "  ", Gender = 3 };

            // Comments and an unknown ID give nothing. So do a blank Address, an unset Phone, the
            // default DateOfBirth and a Gender code other than 1 or 2, so only FirstName remains.
            Assert.Equal("Robin\n", ContactInfo(patient, "Comments", "NoSuchField", "Address", "Phone", "DateOfBirth", "Gender", "FirstName"));
        }

        [Fact]
        public void GetFieldsValues_ShowsGenderAsTextAndTheBirthDateAsShortDate()
        {
            var birthDate = new DateTime(1950, 4, 12);

            Assert.Equal("Male\n", ContactInfo(new Patient { Gender = 1 }, "Gender"));
            Assert.Equal("Female\n", ContactInfo(new Patient { Gender = 2 }, "Gender"));
            // The date is expected in the current culture's short date pattern ("d"). The
            // expectation is built the same way so the test holds under any culture.
            Assert.Equal(birthDate.ToString("d", CultureInfo.CurrentCulture) + "\n", ContactInfo(new Patient { DateOfBirth = birthDate }, "DateOfBirth"));
        }
    }
}
