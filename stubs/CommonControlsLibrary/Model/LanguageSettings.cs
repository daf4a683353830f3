// Stand-in for CommonControlsLibrary's LanguageSettings: the languages the host supports, as it
// hands them in, and every region (specific culture) that .NET knows.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CommonControlsLibrary.Model
{
    public class LanguageSettings
    {
        /// <summary>
        /// The LCID .NET gives a culture that has none of its own.
        /// </summary>
        private const int LOCALE_CUSTOM_UNSPECIFIED = 0x1000;

        public List<Language> Languages { get; private set; }

        public LanguageSettings(List<Language> languages)
        {
            Languages = languages;
        }

        public List<Language> GetAllRegions()
        {
            return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Where(culture => culture.LCID != LOCALE_CUSTOM_UNSPECIFIED)
                .Select(culture => new Language { Name = culture.DisplayName, ID = culture.LCID })
                .OrderBy(language => language.Name)
                .ToList();
        }
    }
}
