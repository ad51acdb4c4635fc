/*
 * XAML markup extension that loads an image embedded in this class's assembly, named by Source; a
 * null Source gives null. The ContentProperty attribute lets Source be written as the unnamed
 * argument.
 */
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Sudoku.Helpers
{
    [ContentPropertyAttribute("Source")]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Source == null)
            {
                return null;
            }

            return ImageSource.FromResource(Source, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
        }
    }
}
