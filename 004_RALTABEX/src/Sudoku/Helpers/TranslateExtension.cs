/*
 * XAML markup extension that replaces Text with its translation from the app's resource reader
 * service and appends Suffix when one is set.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Sudoku.Helpers
{
    [ContentPropertyAttribute("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public string Suffix { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
            {
                // A null Text yields an empty string and never reaches the lookup.
                return "";
            }

            var text = RALTABEX.PuzzleSudoku.App.ResourceReaderService.Get(Text);
            if (text == null)
            {
                text = Text;
            }

            if (!string.IsNullOrEmpty(Suffix))
            {
                // Example: Text YourTime with Suffix ":" gives "Your time:" under the English
                // strings.
                text += Suffix;
            }

            return text;
        }
    }
}
