/*
 * Picks one localization dictionary from the current UI culture when constructed and answers
 * string lookups from it, returning the key itself when no translation exists.
 */
using System.Globalization;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Resources.Localizations;

namespace RALTABEX.Sudoku.Core.Services.Implementations
{
    public class ResourceReaderService : IResourceReaderService
    {
        private ILocalization _localization;

        public ResourceReaderService()
        {
            // The culture is read only here, so a later change to CurrentUICulture does not change
            // this instance's language.
            _localization = GetCurrentLocalization();
        }

        private ILocalization GetCurrentLocalization()
        {
            // Matches the two-letter language code, so de-AT and de-DE both give DeLocalization,
            // and any unlisted language, such as it, gets English.
            switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
            {
                case "cs": return new CsLocalization();
                case "de": return new DeLocalization();
                case "es": return new EsLocalization();
                case "fr": return new FrLocalization();
                case "pt": return new PtLocalization();
                case "sk": return new SkLocalization();
                default: return new EnLocalization();
            }
        }

        public string Get(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                // Null or empty keys give an empty string before reaching the dictionary, which
                // would throw on a null key.
                return "";
            }

            if (!_localization.GetDictionary.TryGetValue(key, out var value))
            {
                return key;
            }

            return value;
        }
    }
}
