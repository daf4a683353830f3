/*
 * Checks that the about-window view model turns a licence record into display lines. Each line is
 * a fixed label followed by the licence value, licence type codes become words, and the version
 * line is built from the business API's file version.
 */
using BusinessSystemControlsLibrary.ViewModel;
using Privevex.Noah.BusinessAPI;
using Xunit;

namespace BusinessSystemControlsLibrary.Tests
{
    public class AboutNoahWindowViewModelTests
    {
        [Fact]
        public void Constructor_FillsEachLineFromTheLicenceAndTheClientVersion()
        {
            // LicenseType 0 is expected to read as Demo, and DaysLeft 30 is expected as the plain
            // number.
            var licenseInfo = new LicenseInfo { FirstName = "Alex", LastName = "Example", Company = "Clinic", SerialNumber = "S-1", LicenseType = 0, DaysLeft = 30 };

            var viewModel = new AboutNoahWindowViewModel(licenseInfo);

            // The business API stand-in's file version is 4.12.3.2.
            Assert.Equal("Version 4.12.3 (customer version 2)", viewModel.NoahVersion);
            Assert.Equal("Name: Alex Example", viewModel.Name);
            Assert.Equal("Company: Clinic", viewModel.Company);
            Assert.Equal("Serial number: S-1", viewModel.SerialNo);
            Assert.Equal("License type: Demo", viewModel.LicenseType);
            Assert.Equal("Days left: 30", viewModel.DaysLeft);
        }

        [Fact]
        public void Constructor_MapsAlternateLicenceCodesAndLeavesUnknownsAndNoDaysBlank()
        {
            // Codes 3 and 13 both map to the same word, Research.
            Assert.Equal("License type: Research", new AboutNoahWindowViewModel(new LicenseInfo { LicenseType = 3 }).LicenseType);
            Assert.Equal("License type: Research", new AboutNoahWindowViewModel(new LicenseInfo { LicenseType = 13 }).LicenseType);

            // Code 9 has no mapping, so nothing follows the label. Zero days left gives no line at
            // all (null) rather than "Days left: 0".
            var unknown = new AboutNoahWindowViewModel(new LicenseInfo { LicenseType = 9, DaysLeft = 0 });
            Assert.Equal("License type: ", unknown.LicenseType);
            Assert.Null(unknown.DaysLeft);
        }
    }
}
