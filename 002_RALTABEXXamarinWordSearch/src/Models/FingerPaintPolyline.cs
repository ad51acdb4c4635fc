/*
 * Describes one freehand stroke: an SKPath, created empty by the constructor, with its color and
 * width.
 */
using SkiaSharp;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Models
{
    public class FingerPaintPolyline
    {
        public FingerPaintPolyline()
        {
            Path = new SKPath();
        }

        public SKPath Path { get; set; }

        public Color StrokeColor { get; set; }

        public float StrokeWidth { get; set; }
    }
}
