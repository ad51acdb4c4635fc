/*
 * Pairs a Theme value with its display name; ToString returns that name, or null when the
 * parameterless constructor was used and nothing set.
 */
using RALTABEX.Sudoku.Core.Enums;

namespace RALTABEX.Sudoku.Models
{
    class ThemeModel
    {
        public ThemeModel()
        { }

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
