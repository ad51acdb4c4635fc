// Stand-in for the ads library RALTABEX.Core.Xamarin.Ads, which wraps Google ads and is not part of
// this project: ads are not rebuilt. AdView is a plain view that holds its banner id and the
// personal-ads flag; AdsService keeps the personal-ads answer in the preferences, as the consent SDK
// does, counts interstitial requests and records an interstitial as shown
// every InterstitialAdsShowingFrequency-th time.
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RALTABEX.Core.Xamarin.Ads
{
    public interface IAdsService
    {
        bool CanShowPersonalAds { get; set; }
        void ShowAndLoadInterstitialAd();
        void LoadInterstitialAdIfNeeded();
    }

    public class AdsService : IAdsService
    {
        const string CanShowPersonalAdsKey = "RALTABEX.Core.Xamarin.Ads.CanShowPersonalAds";

        public int InterstitialAdsShowingFrequency { get; set; } = 1;
        public string InterstitialAdUnitId { get; set; }
        public bool CanShowPersonalAds
        {
            get => Preferences.Get(CanShowPersonalAdsKey, false);
            set => Preferences.Set(CanShowPersonalAdsKey, value);
        }
        public int InterstitialRequests { get; private set; }
        public int InterstitialsShown { get; private set; }
        public bool IsInterstitialLoaded { get; private set; }

        public void LoadInterstitialAdIfNeeded()
        {
            IsInterstitialLoaded = true;
        }

        public void ShowAndLoadInterstitialAd()
        {
            InterstitialRequests++;
            if (IsInterstitialLoaded && InterstitialRequests % InterstitialAdsShowingFrequency == 0)
            {
                InterstitialsShown++;
                Console.WriteLine($"[ads] interstitial {InterstitialAdUnitId} shown");
            }
            LoadInterstitialAdIfNeeded();
        }
    }
}

namespace RALTABEX.Core.Xamarin.Ads.Controls
{
    public class AdView : View
    {
        public static readonly BindableProperty AdsIdProperty =
            BindableProperty.Create(nameof(AdsId), typeof(string), typeof(AdView));

        public static readonly BindableProperty PersonalizedAdsProperty =
            BindableProperty.Create(nameof(PersonalizedAds), typeof(bool), typeof(AdView));

        public string AdsId
        {
            get => (string)GetValue(AdsIdProperty);
            set => SetValue(AdsIdProperty, value);
        }

        public bool PersonalizedAds
        {
            get => (bool)GetValue(PersonalizedAdsProperty);
            set => SetValue(PersonalizedAdsProperty, value);
        }
    }
}
