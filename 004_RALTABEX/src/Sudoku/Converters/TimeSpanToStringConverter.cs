/*
 * Formats a TimeSpan for display as minutes and seconds, adding hours once the span reaches an
 * hour; any other input shows as zero.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RALTABEX.Sudoku.Converters
{
    public class TimeSpanToStringConverter : IValueConverter
    {
        #region Private types

        /// <summary>
        /// Custom format with escaped colons; mm and ss print only the minutes and seconds
        /// components of the span.
        /// </summary>
        private const string TimeFormat = @"mm\:ss";

        #endregion

        #region Public methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = null;

            if (value != null && value is TimeSpan timespan)
            {
                result = GetTimeInString(timespan);
            }
            else
            {
                // Null or non-TimeSpan input yields 00:00.
                result = TimeSpan.Zero.ToString(TimeFormat);
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Private methods

        private string GetTimeInString(TimeSpan totalTime)
        {
            // Example: 59 min 59 s gives 59:59, while 1 h 5 min 3 s gives 1:05:03.
            return totalTime.TotalHours < 1
                ? totalTime.ToString(TimeFormat)
                : totalTime.ToString(@"h\:mm\:ss");
        }

        #endregion
    }
}
