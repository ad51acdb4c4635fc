/*
 * One-way binding converter that inverts a bool, so true becomes false and false becomes true;
 * null or any non-bool input yields false, and converting back throws NotImplementedException.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RALTABEX.Core.MVVM.Xamarin.Converters
{
    public class NegativeBoolValueConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is bool boolValue)
            {
                return !boolValue;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
