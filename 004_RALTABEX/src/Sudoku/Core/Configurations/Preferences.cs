/*
 * Wraps Xamarin.Essentials preferences to store saved games as one string and the selected theme
 * as an integer.
 */
using RALTABEX.Sudoku.Core.Enums;

namespace RALTABEX.Sudoku.Core.Configurations
{
    public class Preferences : IPreferences
    {
        private const string SelectedThemeKey = "abcd123456";
        private const string SavedGamesKey = "savedGames";

        public void AddValue(string key, string value)
        {
            Xamarin.Essentials.Preferences.Set(key, value);
        }

        /// <summary>
        /// The int overloads are private and serve only the theme getter and setter, which store
        /// the enum as its numeric value.
        /// </summary>
        private void AddValue(string key, int value)
        {
            Xamarin.Essentials.Preferences.Set(key, value);
        }

        public string Get(string key, string defaultValue)
        {
            return Xamarin.Essentials.Preferences.Get(key, defaultValue);
        }

        private int Get(string key, int defaultValue)
        {
            return Xamarin.Essentials.Preferences.Get(key, defaultValue);
        }

        public void SaveGames(string games)
        {
            AddValue(SavedGamesKey, games);
        }

        /// <summary>
        /// Returns an empty string when no games have been saved, so callers must handle "" as "no
        /// games".
        /// </summary>
        public string LoadGames()
        {
            return Get(SavedGamesKey, string.Empty);
        }

        public void Remove(string key)
        {
            Xamarin.Essentials.Preferences.Remove(key);
        }

        public void DeleteAllGames()
        {
            Xamarin.Essentials.Preferences.Remove(SavedGamesKey);
        }

        /// <summary>
        /// Reports only whether the key exists, not whether the stored string holds any games.
        /// </summary>
        public bool ExistsGameSavedKey()
        {
            return Xamarin.Essentials.Preferences.ContainsKey(SavedGamesKey);
        }

        public Theme GetSelectedTheme()
        {
            // Falls back to 0 when nothing is stored, so the default is whichever Theme member has
            // value 0.
            return (Theme)Get(SelectedThemeKey, 0);
        }

        public void SetSelectedTheme(Theme theme)
        {
            AddValue(SelectedThemeKey, (int)theme);
        }
    }
}
