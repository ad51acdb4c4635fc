/*
 * Keeps the selected theme, and whether the terms and conditions were accepted, in
 * Xamarin.Essentials Preferences under fixed keys.
 */
using RALTABEX.Xamarin.WordSearch.Enums;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using Xamarin.Essentials;

namespace RALTABEX.Xamarin.WordSearch.Services.Implementations
{
    public class PreferencesService : IPreferencesService
    {
        private const string SelectedThemeKey = "SelectedTheme";
        private const string TermsAndConditionAcceptanceKey = "TermsAndConditionAcceptance";

        public Theme GetSelectedTheme()
        {
            // The theme is stored as its int value. When nothing is stored yet, it reads as
            // Theme.Light.
            return (Theme)Preferences.Get(SelectedThemeKey, (int)Theme.Light);
        }

        public void SetSelectedTheme(Theme theme)
        {
            Preferences.Set(SelectedThemeKey, (int)theme);
        }

        public bool GetTermsAndConditionAcceptance()
        {
            return Preferences.Get(TermsAndConditionAcceptanceKey, false);
        }

        public void SetTermsAndConditionAcceptance(bool isAccepted)
        {
            Preferences.Set(TermsAndConditionAcceptanceKey, isAccepted);
        }
    }
}
