/*
 * Persists the selected theme and whether the terms and conditions were accepted.
 */
using RALTABEX.Xamarin.WordSearch.Enums;
using Xamarin.Essentials;

namespace RALTABEX.Xamarin.WordSearch.Services.Interfaces
{
    public interface IPreferencesService
    {
        void SetSelectedTheme(Theme theme);
        Theme GetSelectedTheme();

        bool GetTermsAndConditionAcceptance();
        void SetTermsAndConditionAcceptance(bool isAccepted);
    }
}
