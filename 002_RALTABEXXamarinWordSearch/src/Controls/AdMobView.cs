/*
 * A view carrying an ad unit id, a personalization flag and a CanShowAd flag. CanShowAd is
 * computed at construction from the time of the last opened ad, which is kept in Preferences.
 * AdOpened stamps the current UTC time, hides the ad and forwards the event, so instances created
 * later stay hidden until the cool-down passes.
 */
using RALTABEX.Core.MVVM.Xamarin.Controls;
using RALTABEX.Xamarin.WordSearch.Configurations;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Controls
{
	public class AdMobView : View
	{
		public static readonly BindableProperty AdUnitIdProperty = BindableProperty.Create(
            "AdUnitId",
            typeof(string),
            typeof(AdMobView),
            string.Empty,
            BindingMode.TwoWay);

		public static readonly BindableProperty ShowPersonalizedAddsProperty =
			BindableProperty.Create(
				"ShowPersonalizedAdds",
				typeof(bool),
				typeof(AdMobView),
				false,
				BindingMode.TwoWay);

		public static readonly BindableProperty CanShowAdProperty = BindableProperty.Create(
            "CanShowAd",
            typeof(bool),
            typeof(AdMobView),
            false,
            BindingMode.TwoWay);
        public AdMobView()
        {
			var now = DateTime.UtcNow;
			// The default is the same `now` instance, so a missing key reads back as `now` and the
			// Equals check below treats "never opened" as allowed.
			var lastDateTimeAdMobItemClick = Preferences.Get(Constants.LastAdClickKey, now);
			// Example: an ad last opened 10 hours ago gives 10 < 12, so false; one opened 13 hours
			// ago gives true.
			CanShowAd = now.Equals(lastDateTimeAdMobItemClick) || (now - lastDateTimeAdMobItemClick).TotalHours >= Constants.CanShowAddAgainAfterHours;
		}

        public bool CanShowAd
        {
            get => (bool)GetValue(CanShowAdProperty);
            set
            {
                // Returning early on an equal value skips setting the bindable property again.
                if (CanShowAd == value)
                    return;
                SetValue(CanShowAdProperty, value);
                OnPropertyChanged(nameof(CanShowAd));
            }
        }
        public string AdUnitId
        {
            get => (string)GetValue(AdUnitIdProperty);
            set
            {
                if (AdUnitId == value)
                    return;
                SetValue(AdUnitIdProperty, value);
                OnPropertyChanged(nameof(AdUnitId));
            }
        }

        public bool ShowPersonalizedAdds
        {
            get => (bool)GetValue(ShowPersonalizedAddsProperty);
            set
            {
                if (ShowPersonalizedAdds == value)
                    return;

                SetValue(ShowPersonalizedAddsProperty, value);
                OnPropertyChanged(nameof(ShowPersonalizedAdds));
            }
        }

        /// <summary>
        /// Its signature fits an event handler, so it can be wired to an ad event. The timestamp is
        /// written before CanShowAd is cleared and subscribers are told, so any AdMobView built
        /// after this reads the new time.
        /// </summary>
        public void AdOpened(object sender, EventArgs e)
        {
            Preferences.Set(Constants.LastAdClickKey, DateTime.UtcNow);
			CanShowAd = false;
            AdsOpened?.Invoke(sender, e);
        }

        public event EventHandler AdsOpened;
    }
}
