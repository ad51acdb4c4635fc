/*
 * One-way display converter that turns the integer 0 into an empty string so a 0 shows as blank
 * text, and returns every other value, including non-integers, unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.Converters
{
    public class ValueToCellViewConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int val)
            {
                if (val == 0)
                    return string.Empty;
            }

            // For example, 5 comes back as the int 5, and the binding turns it into text.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
