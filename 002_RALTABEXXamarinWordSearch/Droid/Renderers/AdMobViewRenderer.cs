/*
 * Renders AdMobView on Android as a native banner AdView. The banner is built once, when an
 * element is first attached, using that element's ad unit id and a listener. After that, a change
 * to CanShowAd toggles the banner's visibility. A change to ShowPersonalizedAdds loads a new ad,
 * with a request built from the current setting.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Gms.Ads;
using Android.OS;
using Android.Views;
using Google.Ads.Mediation.Admob;
using RALTABEX.Xamarin.WordSearch.Controls;
using RALTABEX.Xamarin.WordSearch.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(AdMobView), typeof(AdMobViewRenderer))]
namespace RALTABEX.Xamarin.WordSearch.Droid.Renderers
{
    /// <summary>
    /// Puts a Google ads banner under AdMobView, shown only while the view's CanShowAd holds; an
    /// opened ad is handed to AdMobView.AdOpened.
    /// </summary>
    public class AdMobViewRenderer : ViewRenderer<AdMobView, AdView>
    {
        public AdMobViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<AdMobView> e)
        {
            base.OnElementChanged(e);

            // Only the first attach builds the banner. A detach (no new element) or a later
            // element change keeps the existing control.
            if (e.NewElement == null || Control != null)
                return;

            var adView = new AdView(Context)
            {
                AdSize = AdSize.Banner,
                AdUnitId = e.NewElement.AdUnitId,
                AdListener = new AdOpenedListener(e.NewElement),
            };
            adView.LoadAd(CreateAdRequest());
            // SetNativeControl must come before UpdateVisibility, because that method reads
            // Control.
            SetNativeControl(adView);
            UpdateVisibility();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Property changes can arrive before the banner exists. They are ignored here, and
            // OnElementChanged reads the current values when it builds the banner.
            if (Control == null)
                return;

            if (e.PropertyName == AdMobView.CanShowAdProperty.PropertyName)
                UpdateVisibility();
            else if (e.PropertyName == AdMobView.ShowPersonalizedAddsProperty.PropertyName)
                Control.LoadAd(CreateAdRequest());
        }

        private void UpdateVisibility()
        {
            // Gone is used rather than Invisible, so a hidden banner takes no space in the layout.
            Control.Visibility = Element.CanShowAd ? ViewStates.Visible : ViewStates.Gone;
        }

        private AdRequest CreateAdRequest()
        {
            var builder = new AdRequest.Builder();
            if (!Element.ShowPersonalizedAdds)
            {
                var extras = new Bundle();
                // The npa extra set to 1 asks the AdMob adapter for non-personalized ads. When
                // personalized ads are allowed, the request carries no extras.
                extras.PutString("npa", "1");
                builder.AddNetworkExtrasBundle(Java.Lang.Class.FromType(typeof(AdMobAdapter)), extras);
            }
            return builder.Build();
        }

        private class AdOpenedListener : AdListener
        {
            private readonly AdMobView _adMobView;

            public AdOpenedListener(AdMobView adMobView)
            {
                _adMobView = adMobView;
            }

            public override void OnAdOpened()
            {
                base.OnAdOpened();
                _adMobView.AdOpened(this, EventArgs.Empty);
            }
        }
    }
}
