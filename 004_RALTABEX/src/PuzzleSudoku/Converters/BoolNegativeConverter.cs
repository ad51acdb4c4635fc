/*
 * Inverts a bound boolean: true becomes false and false becomes true. Any non-bool value, null
 * included, yields true, and converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.Converters
{
    public class BoolNegativeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool boolValue)
            {
                return !boolValue;
            }
            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
