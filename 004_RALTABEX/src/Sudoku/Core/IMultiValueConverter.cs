/*
 * Declares a conversion of an object array into one object, given a target type, a parameter and a
 * culture.
 */
using System;
using System.Globalization;

namespace RALTABEX.Sudoku.Core
{
    public interface IMultiValueConverter
    {
        object Convert(
            object[] values,
            Type targetType,
            object parameter,
            CultureInfo culture);
    }
}
