/*
 * Binding converter that returns true when the bound integer is non-zero and equals the Value of
 * the CellViewModel set as the BindingContext of the CellGrid passed as the converter parameter;
 * every other case gives false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Sudoku.Views;

namespace RALTABEX.PuzzleSudoku.Converters
{
    public class IsValueSameAsSelectedCellValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int valueToCompare)
            {
                // A 0 never counts as a match, even when the cell's Value is also 0.
                if (valueToCompare != 0)
                {
                    // A parameter that is not a CellGrid, or a grid whose context is not a
                    // CellViewModel, falls through to false instead of throwing.
                    CellGrid cellGrid = parameter as CellGrid;
                    if (cellGrid != null)
                    {
                        CellViewModel viewModel = cellGrid.BindingContext as CellViewModel;
                        if (viewModel != null)
                        {
                            if (viewModel.Value == valueToCompare)
                                return true;
                        }
                    }
                }
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
