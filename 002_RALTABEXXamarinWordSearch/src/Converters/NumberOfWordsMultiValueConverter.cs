/*
 * Joins two bound integers into a "first / second" label, so 3 and 10 become "3 / 10". The result
 * is an empty string unless there are exactly two non-null values and both are ints, and
 * converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Converters
{
    public class NumberOfWordsMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var result = string.Empty;

            if (values != null && values.Length == 2 && values[0] != null && values[1] != null)
            {
                switch(values[0])
                {
                    case int first:
                        switch(values[1])
                        {
                            case int second:
                                result = $"{first} / {second}";
                                break;
                        }
                        break;
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
