/*
 * Shows an ads-consent popup through Rg.Plugins.Popup navigation and re-raises the page's personal
 * or non-personal choice as this service's own event. After raising the event, it pops the top
 * popup. Each of the two pages is created on first use and then reused, so its handlers are
 * attached only once. The URLs are assigned again on every call before the page is pushed.
 */
using System;
using System.Threading.Tasks;
using RALTABEX.Core.Xamarin.Consent.Views;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace RALTABEX.Core.Xamarin.Consent
{
    public class AdsConsentService:IAdsConsentService
    {
        public event EventHandler PersonalAdsSelected;
        public event EventHandler NonPersonalAdsSelected;
        private AdsConsentPage _page;
        private AdsConsentSettingsPage _settingsPage;

        /// <summary>
        /// Raises the service event before popping, so subscribers run while the popup is still on
        /// the stack; being async void, a failing PopAsync cannot be awaited by any caller.
        /// </summary>
        private async void NonPersonalAdsSelectedEvent(object sender, EventArgs e)
        {
            OnNonPersonalAdsSelected(e);
            await PopupNavigation.Instance.PopAsync(true);
        }
        private async void PersonalAdsSelectedEvent(object sender, EventArgs e)
        {
            OnPersonalAdsSelected(e);
            await PopupNavigation.Instance.PopAsync(true);
        }
        protected virtual void OnPersonalAdsSelected(EventArgs e)
        {
            PersonalAdsSelected?.Invoke(this, e);
        }
        protected virtual void OnNonPersonalAdsSelected(EventArgs e)
        {
            NonPersonalAdsSelected?.Invoke(this, e);
        }

        public async Task ShowConsent(string termsAndConditionsUrl, string privacyPolicyUrl)
        {
            // The page is built once and cached, so the two handlers are subscribed exactly once;
            // repeated calls only refresh the URLs and push the same instance again.
            if (_page == null)
            {
                _page = new AdsConsentPage();
                _page.PersonalAdsSelected += PersonalAdsSelectedEvent;
                _page.NonPersonalAdsSelected += NonPersonalAdsSelectedEvent;
            }
            _page.TermsAndConditionsUrl = termsAndConditionsUrl;
            _page.PrivacyPolicyUrl = privacyPolicyUrl;
            await PopupNavigation.Instance.PushAsync(_page, true);
        }

        /// <summary>
        /// Works like ShowConsent but keeps a separate settings page instance; both pages feed the
        /// same two handlers, so subscribers cannot tell which page made the choice.
        /// </summary>
        public async Task ShowSettingsConsent(string termsAndConditionsUrl, string privacyPolicyUrl)
        {
            if (_settingsPage == null)
            {
                _settingsPage = new AdsConsentSettingsPage();
                _settingsPage.PersonalAdsSelected += PersonalAdsSelectedEvent;
                _settingsPage.NonPersonalAdsSelected += NonPersonalAdsSelectedEvent;
            }
            _settingsPage.TermsAndConditionsUrl = termsAndConditionsUrl;
            _settingsPage.PrivacyPolicyUrl = privacyPolicyUrl;
            await PopupNavigation.Instance.PushAsync(_settingsPage, true);
        }
    }
}
