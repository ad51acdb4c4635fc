/*
 * Supplies the Czech translations as a dictionary from key to text, built with each instance
 * through a collection initializer; the German localization holds the same 31 keys.
 */
using System.Collections.Generic;

namespace RALTABEX.Sudoku.Resources.Localizations
{
    /// <summary>
    /// Implements ILocalization by exposing the table through the read-only GetDictionary property,
    /// so the reference is fixed but callers can still add or change entries in it.
    /// </summary>
    public class CsLocalization : ILocalization 
    { 
        /// <summary>
        /// Keys mix LocalizationKeys constants with plain literals for the difficulty names, Ok,
        /// Settings, SuccessfullyCompleted, Theme and YourTime; lookups use the default
        /// case-sensitive comparer, and a repeated key would make the initializer throw
        /// ArgumentException when the class is constructed.
        /// </summary>
        public Dictionary<string, string> GetDictionary { get; } = new Dictionary<string, string>()
        {
            { LocalizationKeys.BeforeTime, "Před {%number%} {%time%}" },
            { LocalizationKeys.Dark, "Tmavý" },
            { LocalizationKeys.Light, "Světlý" },
            { LocalizationKeys.Day, "dnem" },
            { LocalizationKeys.Days, "dny" },
            { "Easy", "Lehké" },
            { "Expert", "Expert" },
            { LocalizationKeys.GameSaved, "Hra uložena" },
            { "Hard", "Těžké" },
            { LocalizationKeys.Hour, "hodinou" },
            { LocalizationKeys.Hours, "hodinami" },
            { "Medium", "Střední" },
            { LocalizationKeys.MinuteAgo, "Před minutou" },
            { LocalizationKeys.Minutes, "minutami" },
            { "Ok", "Ok" },
            { LocalizationKeys.SavedGames, "Uložené hry" },
            { "Settings", "Nastavení" },
            { "SuccessfullyCompleted", "Skvěle" },
            { "Theme", "Režim" },
            { "YourTime", "Čas" },
            { LocalizationKeys.Display, "Zobrazení" },
            { LocalizationKeys.About, "O hře" },
            { LocalizationKeys.ColorTheme, "Barevný režim" },
            { LocalizationKeys.ChooseColorTheme, "Zvolte si barevný režim." },
            { LocalizationKeys.PrivacyPolicy, "Ochrana osobních udajů" },
            { LocalizationKeys.PrivacyPolicyDescription, "Informace o ochraně osobních údajů." },
            { LocalizationKeys.ShareApp, "Sdílení aplikace" },
            { LocalizationKeys.ShareAppDescription, "Pokud se Vám hra líbí, můžete ji sdílet s přáteli." },
            { LocalizationKeys.MoreGames, "Další hry" },
            { LocalizationKeys.MoreGamesDescription, "Podívejte se na naše další hry." },
            { LocalizationKeys.DownloadAppFromGooglePlay, "Stáhněte si hru z Google Play" },
        };


    }
}
