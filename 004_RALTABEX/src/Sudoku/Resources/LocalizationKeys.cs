/*
 * Defines the string keys shared by the per-language dictionaries, each constant's value equal to
 * its own name, so a key can also be written as a plain literal.
 */
namespace RALTABEX.Sudoku.Resources
{
    /// <summary>
    /// Holds 22 constants; the localizations also use literal keys such as Easy or Ok that have no
    /// constant here, so adding a constant does not alter existing lookups.
    /// </summary>
    public class LocalizationKeys
    {
        public const string GameSaved = "GameSaved";
        public const string Minutes = "Minutes";
        
        public const string Hour = "Hour";

        public const string Hours = "Hours";

        public const string Day = "Day";

        public const string Days = "Days";

        /// <summary>
        /// Its translations carry {%number%} and {%time%} placeholders.
        /// </summary>
        public const string BeforeTime = "BeforeTime";

        public const string MinuteAgo = "MinuteAgo";

        public const string SavedGames = "SavedGames";

        public const string Dark = "Dark";

        public const string Light = "Light";

        public const string Display = "Display";

        public const string About = "About";

        public const string ColorTheme = "ColorTheme";

        public const string ChooseColorTheme = "ChooseColorTheme";

        public const string PrivacyPolicy = "PrivacyPolicy";

        public const string PrivacyPolicyDescription = "PrivacyPolicyDescription";

        public const string ShareApp = "ShareApp";

        public const string ShareAppDescription = "ShareAppDescription";

        public const string MoreGames = "MoreGames";

        public const string MoreGamesDescription = "MoreGamesDescription";

        public const string DownloadAppFromGooglePlay = "DownloadAppFromGooglePlay";
    }
}
