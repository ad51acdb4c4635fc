/*
 * Binding converter that returns false only when the bound value is the integer 9 and true
 * otherwise, including for null or non-integer input.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.Converters
{
    public class IsEnabledControlPanelNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int val)
            {
                if (val == 9)
                    return false;
            }

            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: any attempt to convert back throws, so this converter must not be used
            // on a two-way binding.
            throw new NotSupportedException();
        }
    }
}
