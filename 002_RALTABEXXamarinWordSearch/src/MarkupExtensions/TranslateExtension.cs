/*
 * Supplies translated text to XAML by looking up Text through the resource reader service. The
 * service lives in a static field that each new instance re-resolves from the app container. A
 * null Text gives an empty string. A missing translation falls back to Text itself, and a
 * non-empty Suffix is appended, so Text "Time" with Suffix ":" gives the translation plus ":".
 */
using System;
using RALTABEX.Xamarin.WordSearch.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.MarkupExtensions
{
    [ContentProperty(nameof(TranslateExtension.Text))]
    public class TranslateExtension : IMarkupExtension
    {
        private static IResourceReaderService ResourceReaderService;

        public TranslateExtension()
        {
            ResourceReaderService = App.Container.Resolve<IResourceReaderService>();
        }

        public string Text { get; set; }

        public string Suffix { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
            {
                return "";
            }

            var translatedText = ResourceReaderService.Get(Text);

            if (translatedText == null)
            {
                translatedText = Text;
            }

            if (!string.IsNullOrEmpty(Suffix))
            {
                translatedText += Suffix;
            }

            return translatedText;
        }
    }
}
