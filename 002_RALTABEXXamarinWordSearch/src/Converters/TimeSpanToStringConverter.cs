/*
 * Formats a bound TimeSpan as clock text: under one hour it uses minutes and seconds, so 5 minutes
 * 7 seconds gives "05:07", and from one hour up it adds the hours, so 1 hour 2 minutes 3 seconds
 * gives "1:02:03". Any value that is not a TimeSpan, including null, gives "00:00", and converting
 * back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Converters
{
    public class TimeSpanToStringConverter : IValueConverter
    {
        private const string TimeFormat = @"mm\:ss";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = string.Empty;

            switch(value)
            {
                case TimeSpan time:
                    result = GetTimeInString(time);
                    break;
                default:
                    result = new TimeSpan().ToString(TimeFormat);
                    break;
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private string GetTimeInString(TimeSpan totalTime)
        {
            if(totalTime.TotalHours >= 1)
            {
                return totalTime.ToString(@"h\:mm\:ss");
            }

            return totalTime.ToString(TimeFormat);
        }
    }
}
