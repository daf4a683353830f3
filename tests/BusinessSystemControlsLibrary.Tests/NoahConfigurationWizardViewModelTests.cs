/*
 * Checks how the configuration wizard view model picks its default language and region from the
 * thread's current culture, and how the server name drives IsNoahServerTypeSelected. Every wizard
 * is offered English (1033), German (1031) and Portuguese (2070) only.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using BusinessSystemControlsLibrary.ViewModel;
using CommonControlsLibrary.Model;
using Xunit;

namespace BusinessSystemControlsLibrary.Tests
{
    public class NoahConfigurationWizardViewModelTests
    {
        /// <summary>
        /// Swaps the thread culture only while the constructor runs and restores it in finally. The
        /// defaults are therefore chosen at construction, and other tests keep their own culture.
        /// </summary>
        private static NoahConfigurationWizardViewModel NewWizard(string cultureName)
        {
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureName);
            try
            {
                return new NoahConfigurationWizardViewModel(new LanguageSettings(new List<Language>
                {
                    new Language { Name = "English", ID = 1033 },
                    new Language { Name = "German", ID = 1031 },
                    new Language { Name = "Portuguese (Portugal)", ID = 2070 }
                }));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }

        [Fact]
        public void Constructor_ChoosesLanguageAndRegionFromTheCurrentCulture()
        {
            NoahConfigurationWizardViewModel wizard = NewWizard("de-DE");

            // For de-DE both the language and the region are 1031, since that is the LCID of
            // de-DE.
            Assert.Equal(1031, wizard.SelectedLanguage.ID);
            Assert.Equal(1031, wizard.SelectedRegion.ID);
        }

        [Fact]
        public void Constructor_FallsBackToPrimaryLanguageThenSameLanguageCodeThenEnglish()
        {
            // de-AT (3079) has German (1031) as its primary language.
            Assert.Equal(1031, NewWizard("de-AT").SelectedLanguage.ID);
            // pt-BR is its own primary language and is not offered, but 2070 is Portuguese too.
            Assert.Equal(2070, NewWizard("pt-BR").SelectedLanguage.ID);
            // Japanese matches no offered language by LCID, by primary language or by language
            // code, so English (1033) is the last fallback.
            Assert.Equal(1033, NewWizard("ja-JP").SelectedLanguage.ID);
            // A neutral culture has no region, so the region falls back to English (US).
            NoahConfigurationWizardViewModel neutral = NewWizard("de");
            Assert.Equal(1031, neutral.SelectedLanguage.ID);
            Assert.Equal(1033, neutral.SelectedRegion.ID);
        }

        [Fact]
        public void NoahServerName_MarksAServerTypeChosenAndAnEmptyNameClearsIt()
        {
            NoahConfigurationWizardViewModel wizard = NewWizard("en-US");

            // Any non-empty server name counts as choosing a server type, and setting it back to
            // empty clears that choice.
            wizard.NoahServerName = "records-server";
            Assert.True(wizard.IsNoahServerTypeSelected);

            wizard.NoahServerName = string.Empty;
            Assert.False(wizard.IsNoahServerTypeSelected);
        }
    }
}
