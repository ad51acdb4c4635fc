/*
 * Switches the app between a light and a dark resource dictionary by replacing the merged
 * dictionaries of Application.Current. It reads three board-cell colors from whichever dictionary
 * is active, with fixed fallbacks. The two theme dictionaries and the active one are static, so
 * all ThemeService instances share them. Each theme dictionary is built once and reused, and the
 * last SetTheme call from any instance decides what the color getters return.
 */
using RALTABEX.Sudoku.Core.ResourceDictionaries;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using Xamarin.Forms;

namespace RALTABEX.Sudoku.Core.Services.Implementations
{
    public class ThemeService : IThemeService
    {
        private const string BoardCellDefaultBackgroundColorKey = "Game_BoardCellDefaultBackgroundColor";
        private const string BoardCellSelectedColorKey = "Game_BoardCellSelectedColor";
        private const string BoardCellHighlightedBackgroundColorKey = "Game_BoardCellHighlightedBackgroundColor";

        /// <summary>
        /// Used when the active dictionary has no entry under the key or the entry is not a Color.
        /// </summary>
        private readonly Color DefaultBoardCellDefaultBackgroundColor = Color.White;
        private readonly Color DefaultBoardCellSelectedColor = Color.Gray;
        private readonly Color DefaultBoardCellHighlightedBackgroundColor = Color.LightGray;

        static DailyThemeResourceDictionary LightTheme;
        static NightThemeResourceDictionary DarkTheme;
        static ResourceDictionary ActiveDictionary;

        public ThemeService()
        {
            // Every new instance puts the app back into light mode, whatever an earlier instance
            // set; Application.Current must already exist.
            SetLightMode();
        }
        
        public void SetLightMode()
        {
            SetTheme(GetLightTheme());
        }

        public void SetDarkMode()
        {
            SetTheme(GetDarkTheme());
        }

        public Color GetBoardCellDefaultBackgroundColor()
        {
            return GetColor(BoardCellDefaultBackgroundColorKey, DefaultBoardCellDefaultBackgroundColor);
        }

        public Color GetBoardCellSelectedColor()
        {
            return GetColor(BoardCellSelectedColorKey, DefaultBoardCellSelectedColor);
        }

        public Color GetBoardCellHighlightedBackgroundColor()
        {
            return GetColor(BoardCellHighlightedBackgroundColorKey, DefaultBoardCellHighlightedBackgroundColor);
        }

        private Color GetColor(string key, Color defaultColor)
        {
            var item = GetByKey(key);
            if(item != null && item is Color color)
            {
                return color;
            }

            return defaultColor;
        }

        void SetTheme(ResourceDictionary dictionary)
        {
            // Clearing removes every merged dictionary, not only the previous theme, so anything
            // else merged into the app resources is dropped too.
            Application.Current.Resources.MergedDictionaries.Clear();
            Application.Current.Resources.MergedDictionaries.Add(dictionary);
            // Recorded after the merge so the color getters read from the theme just applied.
            ActiveDictionary = dictionary;
        }

        private object GetByKey(string key)
        {
            if (ActiveDictionary.TryGetValue(key, out var value))
            {
                return value;
            }

            return null;
        }

        private DailyThemeResourceDictionary GetLightTheme()
        {
            if (LightTheme == null)
            {
                LightTheme = new DailyThemeResourceDictionary();
            }

            return LightTheme;
        }

        private NightThemeResourceDictionary GetDarkTheme()
        {
            if (DarkTheme == null)
            {
                DarkTheme = new NightThemeResourceDictionary();
            }

            return DarkTheme;
        }
    }
}
