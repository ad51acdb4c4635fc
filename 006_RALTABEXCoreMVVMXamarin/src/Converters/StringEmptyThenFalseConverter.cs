/*
 * One-way converter giving false for null or an empty string and true for a non-empty string; any
 * non-string value also gives true, because the as-cast yields null there.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RALTABEX.Core.MVVM.Xamarin.Converters
{
	public class StringEmptyThenFalseConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value != null)
			{
				var stringValue = value as string;
				return stringValue == null || string.IsNullOrEmpty(stringValue) == false;
			}

			return false;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
