/*
 * English UI strings keyed by the names that ResourceReaderService.Get looks up; this set is also
 * its choice for any UI language other than cs, de, es, fr, pt and sk.
 */
using System.Collections.Generic;

namespace RALTABEX.Sudoku.Resources.Localizations
{
    public class EnLocalization : ILocalization
    {
        /// <summary>
        /// The collection initializer calls Add for each pair, so a repeated key would throw
        /// ArgumentException when the class is constructed. BeforeTime keeps {%number%} and
        /// {%time%} as literal markers, placed before "ago". Each instance builds its own
        /// dictionary.
        /// </summary>
        public Dictionary<string, string> GetDictionary { get; } = new Dictionary<string, string>
        {
            {"BeforeTime", "{%number%} {%time%} ago" },
            {"Dark", "Dark" },
            {"Light", "Light" },
            {"Day", "Day" },
            {"Days", "Days" },
            {"Easy", "Easy" },
            {"Expert", "Expert" },
            {"GameSaved", "Game saved" },
            {"Hard", "Hard" },
            {"Hour", "Hour" },
            {"Hours", "Hours" },
            {"Medium", "Medium" },
            {"MinuteAgo", "A minute ago" },
            {"Minutes", "Minutes" },
            {"Ok", "Ok" },
            {"SavedGames", "Saved games" },
            {"Settings", "Settings" },
            {"SuccessfullyCompleted", "Congratulations" },
            {"Theme", "Theme" },
            {"YourTime", "Your time" },
            {"Display", "Display" },
            {"About", "About" },
            {"ColorTheme", "Color theme" },
            {"ChooseColorTheme", "Choose color theme." },

            {"PrivacyPolicy", "Privacy policy" },
            {"PrivacyPolicyDescription", "Info about the terms of service and privacy policies." },
            {"ShareApp", "Share app" },
            {"ShareAppDescription", "If you like this game, you can share it with your friends and contacts." },
            {"MoreGames", "More games" },
            {"MoreGamesDescription", "Check out our other free games." },
            {"DownloadAppFromGooglePlay", "Download the application from Google Play" },
        };
    }
}
