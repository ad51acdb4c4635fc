// Stand-in for FFImageLoading.Svg.Forms, which is not served here: SvgCachedImage holds its source,
// and a "resource://NAME" source opens the embedded resource NAME from the app's assemblies, as the
// library's loader does. Drawing the SVG is the renderer's work, and no renderer runs here.
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class ImageSourceConverter : TypeConverter
    {
        const string ResourceScheme = "resource://";

        public override object ConvertFromInvariantString(string text)
        {
            if (text == null || !text.StartsWith(ResourceScheme))
                return new Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString(text);
            var name = text.Substring(ResourceScheme.Length);
            return ImageSource.FromStream(() => OpenResource(name));
        }

        public static Stream OpenResource(string name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                var stream = assembly.GetManifestResourceStream(name);
                if (stream != null)
                    return stream;
            }
            throw new FileNotFoundException("No embedded resource " + name, name);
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
