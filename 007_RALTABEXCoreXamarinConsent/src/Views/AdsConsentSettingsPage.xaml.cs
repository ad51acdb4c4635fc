/*
 * A popup page offering the ad consent choice. Two click handlers pass the clicked control's
 * EventArgs through the protected On methods to raise PersonalAdsSelected or
 * NonPersonalAdsSelected. Two more handlers open the current terms and privacy URL values with
 * Launcher. The page stores no choice itself, so callers must subscribe to the events to learn the
 * selection.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Core.Xamarin.Consent.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdsConsentSettingsPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        public event System.EventHandler PersonalAdsSelected;
        public event System.EventHandler NonPersonalAdsSelected;

        public AdsConsentSettingsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to an empty string and binds two-way, and the link handler reads the value
        /// current at tap time.
        /// </summary>
        public static readonly BindableProperty TermsAndConditionsUrlProperty = BindableProperty.Create(nameof(TermsAndConditionsUrl), typeof(string), typeof(AdsConsentSettingsPage), string.Empty, BindingMode.TwoWay);
        public string TermsAndConditionsUrl
        {
            get => (string)GetValue(TermsAndConditionsUrlProperty);
            set => SetValue(TermsAndConditionsUrlProperty, value);
        }

        public static readonly BindableProperty PrivacyPolicyUrlProperty = BindableProperty.Create(nameof(PrivacyPolicyUrl), typeof(string), typeof(AdsConsentSettingsPage), string.Empty, BindingMode.TwoWay);
        public string PrivacyPolicyUrl
        {
            get => (string)GetValue(PrivacyPolicyUrlProperty);
            set => SetValue(PrivacyPolicyUrlProperty, value);
        }

        /// <summary>
        /// The null-conditional invoke means a selection with no subscriber is dropped without
        /// error.
        /// </summary>
        protected virtual void OnPersonalAdsSelected(System.EventArgs e)
        {
            PersonalAdsSelected?.Invoke(this, e);
        }

        protected virtual void OnNonPersonalAdsSelected(System.EventArgs e)
        {
            NonPersonalAdsSelected?.Invoke(this, e);
        }

        /// <summary>
        /// async void, so no caller can await or catch a failure from OpenAsync.
        /// </summary>
        async void RunPrivacyPolicyUrl(object sender, System.EventArgs e)
        {
            await Launcher.OpenAsync(PrivacyPolicyUrl);
        }

        async void RunTermsAndConditionsUrl(object sender, System.EventArgs e)
        {
            await Launcher.OpenAsync(TermsAndConditionsUrl);
        }

        private void ShowPersonalAdsClick(object sender, System.EventArgs e)
        {
            OnPersonalAdsSelected(e);
        }

        private void ShowNonPersonalAdsClick(object sender, System.EventArgs e)
        {
            OnNonPersonalAdsSelected(e);
        }
    }
}
