/*
 * Declares light and dark mode switches and getters for three board cell colors as Xamarin.Forms
 * values.
 */
using Xamarin.Forms;

namespace RALTABEX.Sudoku.Core.Services.Interfaces
{
    public interface IThemeService
    {
        void SetLightMode();
        void SetDarkMode();
        Color GetBoardCellDefaultBackgroundColor();
        Color GetBoardCellSelectedColor();
        Color GetBoardCellHighlightedBackgroundColor();
    }
}
