using System;
using System.Linq;
using AndroidHost;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using MultiGestureViewPlugin;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace RALTABEX.Tests
{
    /// <summary>Starts an app as the host does and acts on it as a user would.</summary>
    public class AppDriver
    {
        public static AppDriver Start(string app)
        {
            AndroidDevice.Launch(app);
            var driver = new AppDriver();
            driver.Settle();
            return driver;
        }

        public HeadlessPlatform Platform => HeadlessPlatform.Current;

        /// <summary>The popup on top, else the page on screen.</summary>
        public Page Screen => (Page)PopupNavigation.Instance.PopupStack.LastOrDefault() ?? Platform.VisiblePage;

        /// <summary>Lets the main thread run until the app is idle.</summary>
        public void Settle(int milliseconds = 300) => Platform.RunUntil(() => false, TimeSpan.FromMilliseconds(milliseconds));

        /// <summary>Lets the main thread run until a page of type T is on screen.</summary>
        public T WaitFor<T>() where T : Page
        {
            Platform.RunUntil(() => Screen is T, TimeSpan.FromSeconds(10));
            return Assert.IsType<T>(Screen);
        }

        public T Find<T>(Func<T, bool> match = null) where T : Element =>
            Screen.Descendants().OfType<T>().First(e => match == null || match(e));

        public void Tap(View view)
        {
            Platform.Tap(view);
            Settle(40);
        }

        /// <summary>Items of a CollectionView on screen, as its renderer would create them.</summary>
        public System.Collections.Generic.IReadOnlyList<View> Items() => Platform.RealizeItems(Find<CollectionView>());

        /// <summary>Answers the alert on screen.</summary>
        public void Answer(bool accept)
        {
            Platform.Alerts.Last().SetResult(accept);
            Settle(100);
        }

        /// <summary>Taps the view whose tap recognizer runs the named command of the view's own context.</summary>
        public void TapCommand(string name)
        {
            Tap(Find<View>(v => v.IsVisible && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any(t =>
                t.Command != null && t.Command == v.BindingContext?.GetType().GetProperty(name)?.GetValue(v.BindingContext))));
            Settle(100);
        }

        public void TapButton(string text) => Tap(Find<Button>(b => b.Text == text));

        /// <summary>Whether the icon showing the named image is on screen, with every view around it visible.</summary>
        public bool ImageShown(string name) =>
            Screen.Descendants().OfType<SvgCachedImage>().Any(i =>
                ((i.Source as EmbeddedResourceImageSource)?.Uri ?? (i.Source as UriImageSource)?.Uri)?.OriginalString.EndsWith("." + name) == true
                && i.VisualElementAncestors().All(v => v.IsVisible));

        /// <summary>Taps the icon showing the named image: its view with a tap recognizer or gestures.</summary>
        public void TapImage(string name, bool longPress = false)
        {
            Element e = Find<SvgCachedImage>(i => i.IsVisible &&
                ((i.Source as EmbeddedResourceImageSource)?.Uri ?? (i.Source as UriImageSource)?.Uri)?.OriginalString.EndsWith("." + name) == true);
            while (!(e is MultiGestureView) && !(e is View v && v.GestureRecognizers.Any()))
                e = e.Parent;
            if (e is MultiGestureView gestures)
            {
                if (longPress) gestures.SendLongPressed(); else gestures.SendTapped();
                Settle(40);
            }
            else Tap((View)e);
        }
        }

    static class ElementExtensions
    {
        public static System.Collections.Generic.IEnumerable<VisualElement> VisualElementAncestors(this Element e)
        {
            for (; e != null; e = e.Parent)
                if (e is VisualElement v)
                    yield return v;
        }
    }
}
