/*
 * Contract for converting several bound values into one target value.
 */
using System;
using System.Globalization;

namespace RALTABEX.Core.MVVM.Xamarin.Multibinding
{
    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);
    }
}
