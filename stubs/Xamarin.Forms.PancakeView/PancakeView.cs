// Stand-in for Xamarin.Forms.PancakeView, which is not served here: a ContentView that carries the
// corner, gradient, border and shadow properties that the apps' XAML and styles set. Drawing them is
// the renderer's work, and no renderer runs here.
using System.Collections.Generic;

namespace Xamarin.Forms.PancakeView
{
    /// <summary>
    /// Offset and Color are plain properties here, not bindable ones as in the library, so they
    /// cannot be set through a binding.
    /// </summary>
    public class GradientStop : BindableObject
    {
        public float Offset { get; set; }
        public Color Color { get; set; }
    }

    public class GradientStopCollection : List<GradientStop>
    {
    }

    public class Border : BindableObject
    {
        public int Thickness { get; set; }
        public Point GradientStartPoint { get; set; }
        public Point GradientEndPoint { get; set; }
        public GradientStopCollection GradientStops { get; set; } = new GradientStopCollection();
    }

    public class DropShadow : BindableObject
    {
        public float BlurRadius { get; set; }
    }

    public class PancakeView : ContentView
    {
        public static readonly BindableProperty CornerRadiusProperty = Create(nameof(CornerRadius), typeof(CornerRadius));
        public static readonly BindableProperty HasShadowProperty = Create(nameof(HasShadow), typeof(bool));
        public static readonly BindableProperty ShadowProperty = Create(nameof(Shadow), typeof(DropShadow));
        public static readonly BindableProperty BorderProperty = Create(nameof(Border), typeof(Border));
        public static readonly BindableProperty BorderColorProperty = Create(nameof(BorderColor), typeof(Color), Color.Default);
        public static readonly BindableProperty BorderThicknessProperty = Create(nameof(BorderThickness), typeof(float));
        public static readonly BindableProperty BorderGradientAngleProperty = Create(nameof(BorderGradientAngle), typeof(int));
        public static readonly BindableProperty BorderGradientStopsProperty = Create(nameof(BorderGradientStops), typeof(GradientStopCollection));
        public static readonly BindableProperty BackgroundGradientAngleProperty = Create(nameof(BackgroundGradientAngle), typeof(int));
        public static readonly BindableProperty BackgroundGradientStartPointProperty = Create(nameof(BackgroundGradientStartPoint), typeof(Point));
        public static readonly BindableProperty BackgroundGradientEndPointProperty = Create(nameof(BackgroundGradientEndPoint), typeof(Point));
        public static readonly BindableProperty BackgroundGradientStopsProperty = Create(nameof(BackgroundGradientStops), typeof(GradientStopCollection));

        static BindableProperty Create(string name, System.Type type, object defaultValue = null) =>
            BindableProperty.Create(name, type, typeof(PancakeView), defaultValue ?? (type.IsValueType ? System.Activator.CreateInstance(type) : null));

        public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public bool HasShadow { get => (bool)GetValue(HasShadowProperty); set => SetValue(HasShadowProperty, value); }
        public DropShadow Shadow { get => (DropShadow)GetValue(ShadowProperty); set => SetValue(ShadowProperty, value); }
        public Border Border { get => (Border)GetValue(BorderProperty); set => SetValue(BorderProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public float BorderThickness { get => (float)GetValue(BorderThicknessProperty); set => SetValue(BorderThicknessProperty, value); }
        public int BorderGradientAngle { get => (int)GetValue(BorderGradientAngleProperty); set => SetValue(BorderGradientAngleProperty, value); }
        public GradientStopCollection BorderGradientStops { get => (GradientStopCollection)GetValue(BorderGradientStopsProperty); set => SetValue(BorderGradientStopsProperty, value); }
        public int BackgroundGradientAngle { get => (int)GetValue(BackgroundGradientAngleProperty); set => SetValue(BackgroundGradientAngleProperty, value); }
        public Point BackgroundGradientStartPoint { get => (Point)GetValue(BackgroundGradientStartPointProperty); set => SetValue(BackgroundGradientStartPointProperty, value); }
        public Point BackgroundGradientEndPoint { get => (Point)GetValue(BackgroundGradientEndPointProperty); set => SetValue(BackgroundGradientEndPointProperty, value); }
        public GradientStopCollection BackgroundGradientStops { get => (GradientStopCollection)GetValue(BackgroundGradientStopsProperty); set => SetValue(BackgroundGradientStopsProperty, value); }
    }
}
