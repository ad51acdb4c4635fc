// Stand-in for the renderer part of Xamarin.Forms.Platform.Android: ExportRenderer registers a
// head's renderer with Xamarin.Forms' Registrar (Forms.Init scans for it, as on a device), the
// headless platform creates that renderer for each view of a page it shows, and
// Platform.GetRenderer hands it out. Views with no registered renderer get none.
using System;
using System.ComponentModel;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    using global::Android.Content;

    public interface IVisualElementRenderer : IRegisterable
    {
        VisualElement Element { get; }
        global::Android.Views.View View { get; }
        void SetElement(VisualElement element);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    /// <summary>
    /// The library's ViewRenderer is an Android view group that lays out and draws its Control.
    /// This one is a plain object: SetElement only moves the PropertyChanged subscription and
    /// raises OnElementChanged.
    /// </summary>
    public abstract class ViewRenderer<TView, TNativeView> : IVisualElementRenderer
        where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context)
        {
            Context = context;
        }

        protected Context Context { get; }
        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;
        global::Android.Views.View IVisualElementRenderer.View => Control;

        public void SetElement(VisualElement element)
        {
            var old = Element;
            if (old != null) old.PropertyChanged -= OnElementPropertyChanged;
            Element = (TView)element;
            if (Element != null) Element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TView>(old, Element));
        }

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    public static class Platform
    {
        static readonly BindableProperty RendererProperty =
            BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), null);

        public static IVisualElementRenderer GetRenderer(VisualElement bindable) =>
            (IVisualElementRenderer)bindable.GetValue(RendererProperty);

        public static void SetRenderer(VisualElement bindable, IVisualElementRenderer value) =>
            bindable.SetValue(RendererProperty, value);
    }
}
