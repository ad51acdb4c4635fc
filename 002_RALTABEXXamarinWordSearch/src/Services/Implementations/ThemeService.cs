/*
 * Applies the app's colour theme by replacing the merged resource dictionaries of
 * Application.Current with a new light or dark dictionary. The choice is read from and written to
 * IPreferencesService, and CurrentTheme records which theme was applied last.
 */
using System;
using RALTABEX.Xamarin.WordSearch.Enums;
using RALTABEX.Xamarin.WordSearch.Resources.ResourceDictionaries;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Services.Implementations
{
    /// <summary>
    /// Switches the app's resources between the light and the dark dictionary. The chosen theme
    /// is kept in the preferences, and SetTheme() applies the kept one.
    /// </summary>
    public class ThemeService : IThemeService
    {
        private readonly IPreferencesService _preferencesService;

        public ThemeService(IPreferencesService preferencesService)
        {
            _preferencesService = preferencesService ?? throw new ArgumentNullException(nameof(preferencesService));
        }

        /// <summary>
        /// Only Apply sets this. Before any theme is applied, it holds the enum's default value.
        /// </summary>
        public Theme CurrentTheme { get; private set; }

        public void SetLightMode()
        {
            Apply(new LightThemeResourceDictionary(), Theme.Light);
        }

        public void SetDarkMode()
        {
            Apply(new DarkThemeResourceDictionary(), Theme.Dark);
        }

        public void SetTheme(Theme theme)
        {
            _preferencesService.SetSelectedTheme(theme);
            // The theme is stored first and then applied through the parameterless SetTheme, so
            // the preference and the screen agree.
            SetTheme();
        }

        public void SetTheme()
        {
            if (_preferencesService.GetSelectedTheme() == Theme.Dark)
                SetDarkMode();
            else
                SetLightMode();
        }

        private void Apply(ResourceDictionary dictionary, Theme theme)
        {
            var merged = Application.Current.Resources.MergedDictionaries;
            // Clear removes every merged dictionary, not just the previous theme's, so after each
            // call the theme dictionary is the only merged one.
            merged.Clear();
            merged.Add(dictionary);
            CurrentTheme = theme;
        }
    }
}
