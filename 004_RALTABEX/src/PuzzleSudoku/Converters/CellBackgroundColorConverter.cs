/*
 * Picks a board cell's background colour from the theme service. It ignores the bound value and
 * reads the cell's view model from the CellGrid passed as the converter parameter. With no
 * selected cell the default colour is kept. The selected cell itself gets the selected colour, and
 * any cell listed under the selected index in CellHighlighIndexHelper gets the highlight colour.
 */
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Views;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.Converters
{
    public class CellBackgroundColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var themeService = App.ThemeService;
            Color color = themeService.GetBoardCellDefaultBackgroundColor();
            if (parameter is CellGrid cellGrid)
            {
                if (cellGrid.BindingContext is CellViewModel cell)
                {
                    // The highlight lookup below needs SelectedCell.Index in 0–80, the only keys
                    // the helper builds.
                    if (cell.SelectedCell != null)
                    {
                        if (cell.IsSelected)
                        {
                            color = themeService.GetBoardCellSelectedColor();
                        }
                        else if (CellHighlighIndexHelper.Indexes[cell.SelectedCell.Index].Contains(cell.Index))
                        {
                            color = themeService.GetBoardCellHighlightedBackgroundColor();
                        }
                    }
                }
            }
            return color;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
