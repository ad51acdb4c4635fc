/*
 * Turns a Difficulty enum value into display text by looking up the enum's name through the
 * resource reader service, which is resolved from the app container when the converter is
 * constructed. Any other input, including null, gives an empty string, and converting back throws.
 */
using System;
using System.Globalization;
using RALTABEX.Xamarin.WordSearch.Enums;
using RALTABEX.Xamarin.WordSearch.Services;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Converters
{
    public class DifficultyNameTranslateConverter : IValueConverter
    {
        private readonly IResourceReaderService _resourceReaderService;

        public DifficultyNameTranslateConverter()
        {
            _resourceReaderService = App.Container.Resolve<IResourceReaderService>();
        }
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var ret = string.Empty;

            if (value != null && value is Difficulty)
            {
                ret = _resourceReaderService.Get(value.ToString());
            }

            return ret;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
