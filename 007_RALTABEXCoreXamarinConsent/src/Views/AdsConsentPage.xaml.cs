/*
 * Popup page that stores the terms and privacy URLs as bindable properties and turns button taps
 * into PersonalAdsSelected or NonPersonalAdsSelected events. It never closes itself, leaving that
 * to whoever handles those events. Link taps open the stored URL with the Xamarin.Essentials
 * Launcher.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Core.Xamarin.Consent.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdsConsentPage: PopupPage
    {
        /// <summary>
        /// Registered with an empty-string default and one-way binding; the TermsAndConditionsUrl
        /// wrapper property below reads and writes through GetValue and SetValue.
        /// </summary>
        public static readonly BindableProperty TermsAndConditionsUrlProperty =
            BindableProperty.Create("TermsAndConditionsUrl", typeof(string), typeof(AdsConsentPage), string.Empty, BindingMode.OneWay, null);

        public static readonly BindableProperty PrivacyPolicyUrlProperty =
            BindableProperty.Create("PrivacyPolicyUrl", typeof(string), typeof(AdsConsentPage), string.Empty, BindingMode.OneWay, null);

        public event EventHandler PersonalAdsSelected;
        public event EventHandler NonPersonalAdsSelected;

        public AdsConsentPage()
		{
            InitializeComponent();
		}

        /// <summary>
        /// Returning false keeps the popup open when the user taps outside it, so a choice has to
        /// be made through one of the buttons.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }

        public string TermsAndConditionsUrl
        {
            get { return (string)GetValue(TermsAndConditionsUrlProperty); }
            set { SetValue(TermsAndConditionsUrlProperty, value); }
        }
        public string PrivacyPolicyUrl
        {
            get { return (string)GetValue(PrivacyPolicyUrlProperty); }
            set { SetValue(PrivacyPolicyUrlProperty, value); }
        }

        protected virtual void OnPersonalAdsSelected(EventArgs e)
        {
            PersonalAdsSelected?.Invoke(this, e);
        }

        protected virtual void OnNonPersonalAdsSelected(EventArgs e)
        {
            NonPersonalAdsSelected?.Invoke(this, e);
        }

        /// <summary>
        /// Opens whatever PrivacyPolicyUrl holds at tap time; as async void, an exception from
        /// OpenAsync is not returned to the sender.
        /// </summary>
        async void RunPrivacyPolicyUrl(object sender, EventArgs e)
        {
            await Launcher.OpenAsync(PrivacyPolicyUrl);
        }
        /// <summary>
        /// Only raises the event; closing the popup is done by subscribers such as the consent
        /// service.
        /// </summary>
        void ShowPersonalAdsClick(object sender, EventArgs e)
        {
            OnPersonalAdsSelected(e);
        }

        void ShowNonPersonalAdsClick(object sender, EventArgs e)
        {
            OnNonPersonalAdsSelected(e);
        }

        async void RunTermsAndConditionsUrl(object sender, EventArgs e)
        {
            await Launcher.OpenAsync(TermsAndConditionsUrl);
        }
    }
}
