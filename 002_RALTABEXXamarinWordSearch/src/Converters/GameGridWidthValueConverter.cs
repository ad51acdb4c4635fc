/*
 * Gives the grid a width that keeps the board's cell proportions for a given height, reading the
 * column and row counts from the Cells array of the BoardGridViewModel bound to the view passed as
 * the parameter. For example, height 450 on a 10 by 15 board gives 450 / 15 * 10 = 300. Any other
 * input falls back to 200.
 */
using System;
using System.Globalization;
using RALTABEX.Xamarin.WordSearch.ViewModels;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Converters
{
    internal class GameGridWidthValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is double heightRequest)
            {
                if (parameter != null && parameter is View viewParam &&
                   viewParam.BindingContext != null && viewParam.BindingContext is BoardGridViewModel boardGridVM)
                {
                    var cells = boardGridVM.Cells;
                    var xCount = cells.GetUpperBound(0) + 1;
                    var yCount = cells.GetUpperBound(1) + 1;
                    return heightRequest / yCount * xCount;
                }
            }

            return 200;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
