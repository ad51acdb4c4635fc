/*
 * Supplies the German translations as a key-to-text dictionary created with each instance; it has
 * the same 31 keys, in the same order, as the Czech localization, so a key missing here would be
 * missing only for German.
 */
using System.Collections.Generic;

namespace RALTABEX.Sudoku.Resources.Localizations
{
    /// <summary>
    /// The BeforeTime entry keeps the same {%number%} and {%time%} placeholders as the Czech one,
    /// with only the surrounding words changed.
    /// </summary>
    public class DeLocalization : ILocalization
    {
        /// <summary>
        /// Read-only property over a mutable dictionary: the reference cannot be replaced, but
        /// callers can still change entries; a duplicate key in the initializer would throw
        /// ArgumentException at construction.
        /// </summary>
        public Dictionary<string, string> GetDictionary { get; } = new Dictionary<string, string>()
        {
            {  LocalizationKeys.BeforeTime , "Vor {%number%} {%time%}" },
            {  LocalizationKeys.Dark, "Dunkler" },
            {  LocalizationKeys.Light, "Klassisch" },
            {  LocalizationKeys.Day, "Tag" },
            {  LocalizationKeys.Days, "Tagen"},
            {  "Easy", "Einfach"},
            {  "Expert", "Experte" },
            {  LocalizationKeys.GameSaved, "Spiel gespeichert" },
            {  "Hard", "Schwer" },
            {  LocalizationKeys.Hour, "Stunde" },
            {  LocalizationKeys.Hours, "Stunden"},
            {  "Medium", "Mittel" },
            {  LocalizationKeys.MinuteAgo, "Vor einer Minute" },
            {  LocalizationKeys.Minutes, "Minuten" },
            {  "Ok", "Ok" },
            {  LocalizationKeys.SavedGames, "Gespeicherte Spiele" },
            {  "Settings", "Die Einstellungen" },
            {  "SuccessfullyCompleted", "Gut gemacht" },
            {  "Theme", "Modus" },
            {  "YourTime", "Zeit" },
            {  LocalizationKeys.Display, "Anzeige" },
            {  LocalizationKeys.About, "Über" },
            {  LocalizationKeys.ColorTheme, "Farbschema" },
            {  LocalizationKeys.ChooseColorTheme, "Wählen Sie ein Farbschema." },
            {  LocalizationKeys.PrivacyPolicy, "Datenschutzbestimmungen" },
            {  LocalizationKeys.PrivacyPolicyDescription, "App Datenschutz-Bestimmungen." },
            {  LocalizationKeys.ShareApp, "Anwendungsfreigabe" },
            {  LocalizationKeys.ShareAppDescription, "Wenn Ihnen dieses Spiel gefällt, können Sie es mit Ihren Freunden und Kontakten teilen." },
            {  LocalizationKeys.MoreGames, "Andere apps" },
            {  LocalizationKeys.MoreGamesDescription, "Schauen Sie sich auch unsere anderen kostenlosen Spiele an." },
            {  LocalizationKeys.DownloadAppFromGooglePlay, "Laden Sie die Anwendung von Google Play herunter" },
        };
    }
}
