/*
 * Slovak UI strings, picked by ResourceReaderService when the UI culture's two-letter code is sk,
 * covering the same 31 keys as the English set.
 */
using System.Collections.Generic;

namespace RALTABEX.Sudoku.Resources.Localizations
{
    public class SkLocalization : ILocalization
    {
        /// <summary>
        /// A key listed twice would make Add throw ArgumentException when the class is built, and a
        /// key absent here makes Get return the key name. BeforeTime opens with "Pred" before the
        /// {%number%} and {%time%} markers, and the unit words are the forms that follow it.
        /// </summary>
        public Dictionary<string, string> GetDictionary { get; } = new Dictionary<string, string>
        {
            { "BeforeTime", "Pred {%number%} {%time%}" },
            { "Dark", "Tmavý" },
            { "Light", "Svetlý" },
            { "Day", "dnom" },
            { "Days", "dňami" },
            { "Easy", "Ľahké" },
            { "Expert", "Expert" },
            { "GameSaved", "Hra uložená" },
            { "Hard", "Ťažké" },
            { "Hour", "hodinou" },
            { "Hours", "hodinami" },
            { "Medium", "Stredné" },
            { "MinuteAgo", "Pred minútou" },
            { "Minutes", "minútami" },
            { "Ok", "Ok" },
            { "SavedGames", "Uložené hry" },
            { "Settings", "Nastavenie" },
            { "SuccessfullyCompleted", "Skvele" },
            { "Theme", "Režim" },
            { "YourTime", "Čas" },
            { "Display", "Zobrazenie" },
            { "About", "O hre" },
            { "ColorTheme", "Farebný režim" },
            { "ChooseColorTheme", "Zvoľte si farebný režim." },

            { "PrivacyPolicy", "Ochrana osobných údajov" },
            { "PrivacyPolicyDescription", "Informácie o ochrane osobných údajov." },
            { "ShareApp", "Zdieľanie aplikácie" },
            { "ShareAppDescription", "Ak sa Vám hra páči, môžete ju zdieľať s priateľmi." },
            { "MoreGames", "Ďalší hry" },
            { "MoreGamesDescription", "Pozrite sa na naše ďalšie hry." },
            { "DownloadAppFromGooglePlay", "Stiahnite si hru z Google Play" },
        };
    }
}
