/*
 * French UI strings, picked by ResourceReaderService when the UI culture's two-letter code is fr,
 * covering the same 31 keys as the English set.
 */
using System.Collections.Generic;

namespace RALTABEX.Sudoku.Resources.Localizations
{
    public class FrLocalization : ILocalization
    {
        /// <summary>
        /// A repeated key in this initializer would make Add throw ArgumentException when the class
        /// is constructed, and any missing key makes Get fall back to the key name. BeforeTime puts
        /// "il y a" ahead of the {%number%} and {%time%} markers, so the phrase starts where the
        /// English one ends.
        /// </summary>
        public Dictionary<string, string> GetDictionary { get; } = new Dictionary<string, string>
        {
            {"BeforeTime", "il y a {%number%} {%time%}" },
            {"Dark", "Sombre" },
            {"Light", "D'éclairage" },
            {"Day", "jour" },
            {"Days", "jours" },
            {"Easy", "Facile" },
            {"Expert", "Expert" },
            {"GameSaved", "Partie sauvegardée" },
            {"Hard", "Difficile" },
            {"Hour", "heure" },
            {"Hours", "heures" },
            {"Medium", "Moyen" },
            {"MinuteAgo", "il y a une minute" },
            {"Minutes", "Minutes" },
            {"Ok", "Ok" },
            {"SavedGames", "Jeux enregistrés" },
            {"Settings", "Réglages" },
            {"SuccessfullyCompleted", "Bien joué" },
            {"Theme", "Thème" },
            {"YourTime", "Ton temps" },
            {"Display", "Affichage" },
            {"About", "À propos" },
            {"ColorTheme", "Thème (couleur)" },
            {"ChooseColorTheme", "Choisissez thème (couleur)." },

            {"PrivacyPolicy", "Politique de confidentialité" },
            {"PrivacyPolicyDescription", "Informations sur la politique de confidentialité." },
            {"ShareApp", "Partager l'application" },
            {"ShareAppDescription", "Si vous aimez ce jeu, vous pouvez le partager avec vos amis et contacts." },
            {"MoreGames", "Plus d'applications" },
            {"MoreGamesDescription", "Découvrez nos autres applications gratuites." },
            {"DownloadAppFromGooglePlay", "Téléchargez l'application depuis Google Play" },
        };
    }
}
