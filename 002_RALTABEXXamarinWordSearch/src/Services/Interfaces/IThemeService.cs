/*
 * Switches to light, dark or a chosen theme, and reports the current one.
 */
using RALTABEX.Xamarin.WordSearch.Enums;

namespace RALTABEX.Xamarin.WordSearch.Services.Interfaces
{
    public interface IThemeService
    {
        void SetLightMode(); 
        void SetDarkMode();
        void SetTheme(Theme theme);
        void SetTheme();
        Theme CurrentTheme { get; }
    }
}
