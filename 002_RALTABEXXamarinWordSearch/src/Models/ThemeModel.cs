/*
 * Pairs a Theme enum value with its display name. ToString returns that name, so anything showing
 * the item as text shows the name.
 */
using RALTABEX.Xamarin.WordSearch.Enums;

namespace RALTABEX.Xamarin.WordSearch.Models
{
    public class ThemeModel
    {
        public ThemeModel()
        {
        }

        public ThemeModel(Theme theme, string themeName)
        {
            Theme = theme;
            ThemeName = themeName;
        }

        public Theme Theme { get; set; }

        public string ThemeName { get; set; }

        public override string ToString()
        {
            return ThemeName;
        }
    }
}
