/*
 * Drives the main page: it owns the title-bar and subview view models, holds the banner ad unit
 * id, and runs the ads consent flow the first time the app starts. The consent dialog is shown
 * only while the stored terms-and-conditions acceptance is false; whichever answer the user picks
 * removes both event handlers and records the personalization choice and the acceptance. Each time
 * the page appears, the busy flag is cleared, a page-appearing message is sent that
 * MainPageTitleViewModel acts on, and the stored personalization choice is read back into
 * CanShowPersonalAds. The subview can set the page busy through a MainPageIsBusy message.
 */
using System;
using System.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Commands;
using RALTABEX.Core.MVVM.Xamarin;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Core.MVVM.Xamarin.Navigation;
using RALTABEX.Core.MVVM.Xamarin.Messages;
using RALTABEX.Core.Xamarin.Consent;
using RALTABEX.Xamarin.WordSearch.Configurations;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.ViewModels
{
    public class MainViewModel : ViewModelXamarinPageBase
    {
        private MainPageTitleViewModel _mainPageTitleViewModel;
        private string _bannerId;

        private readonly IAdsConsentService _adsConsentService;
        private readonly IPreferencesService _preferencesService;

        private bool _canShowPersonalAds;
        private MainPageSubviewViewModel _mainPageSubviewViewModel;

        public MainPageTitleViewModel MainPageTitleViewModel
        {
            get { return _mainPageTitleViewModel; }
            set
            {
                if (Equals(_mainPageTitleViewModel, value))
                    return;

                _mainPageTitleViewModel = value;
                NotifyPropertyChanged(nameof(MainPageTitleViewModel));
            }
        }

        public string MainPageBannerId
        {
            get { return _bannerId; }
            set
            {
                // Ordinal comparison, so an id that differs only in letter case still counts as a
                // change and raises a notification.
                if (string.Equals(_bannerId, value, StringComparison.Ordinal)) 
                    return;

                _bannerId = value;
                NotifyPropertyChanged(nameof(MainPageBannerId));
            }
        }

        /// <summary>
        /// The busy-message subscription is made first, and the child view models are created
        /// before the consent check, so CheckConsent runs last, once every field it uses has been
        /// assigned.
        /// </summary>
        public MainViewModel(IViewModelFactory viewModelFactory, IAdsConsentService adsConsentService, IPreferencesService preferencesService, IPlatformSpecificConfiguration platformSpecificConfiguration)
        {
            MessagingCenter.Subscribe<MainPageSubviewViewModel>(this, Messages.MainPageIsBusy, async (sender) => { await OnMainPageBusy(sender); });

            // Going through the property setter rather than the field lets the subview receive a
            // back-reference to this instance.
            MainPageSubviewViewModel = viewModelFactory.Create<MainPageSubviewViewModel>();
            MainPageTitleViewModel = viewModelFactory.Create<MainPageTitleViewModel>();
            _adsConsentService = adsConsentService ?? throw new ArgumentNullException(nameof(adsConsentService));
            _preferencesService = preferencesService ?? throw new ArgumentNullException(nameof(preferencesService));

            MainPageBannerId = platformSpecificConfiguration.MainPageBannerId;
            CheckConsent();
        }
        
        /// <summary>
        /// When acceptance is already stored, no handlers are attached and the dialog is not shown.
        /// </summary>
        private void CheckConsent()
        {
            // is consent already answered by user
            if (!_preferencesService.GetTermsAndConditionAcceptance())
            {
                _adsConsentService.PersonalAdsSelected += AdsConsentService_PersonalAdsSelected;
                _adsConsentService.NonPersonalAdsSelected += AdsConsentService_NonPersonalAdsSelected;
                _adsConsentService.ShowConsent("http://www.puzzle-apps.example/appterms/word-search-terms-and-conditions.html", "http://www.puzzle-apps.example/privacypolicies/wordsearch-free-privacy-policy.html");
            }
        }

        /// <summary>
        /// Both handlers are removed whichever choice fires, so a single dialog produces a single
        /// recorded answer. Both the personalization flag and the acceptance are stored, which
        /// keeps the dialog from showing on later starts.
        /// </summary>
        private void AdsConsentService_NonPersonalAdsSelected(object sender, EventArgs e)
        {
            _adsConsentService.PersonalAdsSelected -= AdsConsentService_PersonalAdsSelected;
            _adsConsentService.NonPersonalAdsSelected -= AdsConsentService_NonPersonalAdsSelected;

            Preferences.Set(Constants.AdsPersonalizationKey, false);
            _preferencesService.SetTermsAndConditionAcceptance(true);
        }

        private void AdsConsentService_PersonalAdsSelected(object sender, EventArgs e)
        {
            _adsConsentService.PersonalAdsSelected -= AdsConsentService_PersonalAdsSelected;
            _adsConsentService.NonPersonalAdsSelected -= AdsConsentService_NonPersonalAdsSelected;

            Preferences.Set(Constants.AdsPersonalizationKey, true);
            _preferencesService.SetTermsAndConditionAcceptance(true);
        }

        /// <summary>
        /// IsBusy is cleared before the message is sent, so the busy state set through
        /// OnMainPageBusy ends when the page shows again.
        /// </summary>
        protected override void OnPageAppearing()
        {
            base.OnPageAppearing();
            IsBusy = false;

            MessagingCenter.Send(this, GlobalMessages.PageAppearingEvent);

            // With no stored answer the default is true, so personalized ads are allowed until the
            // user picks non-personalized.
            CanShowPersonalAds = Preferences.Get(Constants.AdsPersonalizationKey, true);
        }

        /// <summary>
        /// Sets the busy flag and then waits 10 ms before the handler completes.
        /// </summary>
        private async Task OnMainPageBusy(MainPageSubviewViewModel sender)
        {
            IsBusy = true;
            await Task.Delay(10);
        }

        public bool CanShowPersonalAds
        {
            get { return _canShowPersonalAds; }
            set
            {
                if (_canShowPersonalAds == value)
                    return;

                _canShowPersonalAds = value;
                NotifyPropertyChanged(nameof(CanShowPersonalAds));
            }
        }

        /// <summary>
        /// The back-reference is assigned only when Set reports a change and the new value is not
        /// null; a null assignment leaves the old subview still pointing at this instance.
        /// </summary>
        public MainPageSubviewViewModel MainPageSubviewViewModel
        {
            get { return _mainPageSubviewViewModel; }
            set
            {
                if (Equals(_mainPageSubviewViewModel, value))
                    return;

                if (Set(ref _mainPageSubviewViewModel, value))
                {
                    if (value != null)
                    {
                        value.MainViewModel = this;
                    }
                }

                NotifyPropertyChanged(nameof(MainPageSubviewViewModel));
            }
        }
    }
}
