/*
 * Turns an int binding into a boolean: zero gives false and every other int gives true. Non-int
 * values, null included, also give true, and converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.Converters
{
    public class IfZeroThenFalseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int intValue)
            {
                if (intValue == 0)
                {
                    return false;
                }
            }
            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
