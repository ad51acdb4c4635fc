// Stand-in for FFImageLoading.Svg.Forms, which is not served here: SvgCachedImage holds its source;
// a "resource://NAME" source names the embedded resource NAME, which must be in one of the app's
// assemblies, as the library's loader finds it. Drawing the SVG is the renderer's work, and no renderer runs here.
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    /// <summary>An image embedded in one of the app's assemblies, named by a resource:// uri.</summary>
    public class EmbeddedResourceImageSource : ImageSource
    {
        public EmbeddedResourceImageSource(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }

        public string ResourceName => Uri.OriginalString.Substring("resource://".Length);
    }

    public class ImageSourceConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string text)
        {
            if (text == null || !text.StartsWith("resource://"))
                return new Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString(text);
            var source = new EmbeddedResourceImageSource(new Uri(text));
            if (!AppDomain.CurrentDomain.GetAssemblies().Any(a => !a.IsDynamic && a.GetManifestResourceInfo(source.ResourceName) != null))
                throw new FileNotFoundException("No embedded resource " + source.ResourceName, source.ResourceName);
            return source;
        }
    }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer)
        {
        }
    }
}

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(SvgCachedImage));

        [TypeConverter(typeof(FFImageLoading.Forms.ImageSourceConverter))]
        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }
    }
}
