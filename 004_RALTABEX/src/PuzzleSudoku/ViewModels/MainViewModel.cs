/*
 * Drives the main page. The constructor null-checks its services, builds the commands and applies
 * the stored theme through a SettingsViewModel that it does not keep. It then creates the grid and
 * advert child view models, copies platform flags and, until a consent answer is stored, shows the
 * ads consent dialog. Commands push the settings, sign-in and end-game pages built through the
 * view and view-model factories, open the leaderboards, or open the system share sheet. Each
 * appearance of the page clears the busy state, broadcasts a page-appearing message and, where
 * CanUseGoogleServices allows, signs in to decide whether the leaderboard button shows.
 */
using AsyncAwaitBestPractices.MVVM;
using RALTABEX.Core.MVVM.Xamarin;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Core.MVVM.Xamarin.Services.Interfaces;
using RALTABEX.Core.MVVM.Xamarin.Messages;
using RALTABEX.Core.Xamarin.Ads;
using RALTABEX.Core.Xamarin.Consent;
using RALTABEX.PuzzleSudoku.Core.Configurations;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.PuzzleSudoku.Views;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.InitializationObjects;
using RALTABEX.Sudoku.ViewModels;
using RALTABEX.Sudoku.ViewModels.SubViewModels;
using RALTABEX.Sudoku.Views;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using INavigationService = RALTABEX.Core.MVVM.Xamarin.Navigation.INavigationService;

namespace RALTABEX.PuzzleSudoku.ViewModels
{
    public class MainViewModel : ViewModelXamarinPageBase
    {
        private IAsyncCommand showLeaderboardsCommand;
        private IAsyncCommand showSettingsCommand;
        private IAsyncCommand signInCommand;
        private IAsyncCommand shareCommand;
        private IAsyncCommand lastPageCommand;
        private readonly IViewModelFactory _viewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly ILeaderboardService _leaderboardService;
        private readonly IViewFactory _viewFactory;
        private readonly IPreferencesService _preferencesService;
        private readonly IAdsConsentService _adsConsentService;
        private readonly IAdsService _adsService;
        private readonly IResourceReaderService _resourceReaderService;
        /// <summary>
        /// The child view models are created once in the constructor and exposed for binding.
        /// </summary>
        private MainPageGridViewModel mainPageGridViewModel;
        private ConditionalAdvertViewModel conditionalAdvertViewModel;
        private bool isLeaderboardButtonVisible;
        private bool canUseGoogleServices;
        private bool canShowShareApp;

        public IAsyncCommand ShowLeaderboardsCommand
        {
            get => showLeaderboardsCommand;
            private set
            {
                // When the value is the same instance, no change notification is raised; every
                // property below follows the same pattern.
                if (Equals(showLeaderboardsCommand, value))
                {
                    return;
                }
                showLeaderboardsCommand = value;
                NotifyPropertyChanged(nameof(ShowLeaderboardsCommand));
            }
        }

        public IAsyncCommand ShowSettingsCommand
        {
            get => showSettingsCommand;
            private set
            {
                if (Equals(showSettingsCommand, value))
                {
                    return;
                }
                showSettingsCommand = value;
                NotifyPropertyChanged(nameof(ShowSettingsCommand));
            }
        }

        public IAsyncCommand SignInCommand
        {
            get => signInCommand;
            private set
            {
                if (Equals(signInCommand, value))
                {
                    return;
                }
                signInCommand = value;
                NotifyPropertyChanged(nameof(SignInCommand));
            }
        }

        public IAsyncCommand ShareCommand
        {
            get => shareCommand;
            private set
            {
                if (Equals(shareCommand, value))
                {
                    return;
                }
                shareCommand = value;
                NotifyPropertyChanged(nameof(ShareCommand));
            }
        }

        public IAsyncCommand LastPageCommand
        {
            get => lastPageCommand;
            private set
            {
                if (Equals(lastPageCommand, value))
                {
                    return;
                }
                lastPageCommand = value;
                NotifyPropertyChanged(nameof(LastPageCommand));
            }
        }

        public MainPageGridViewModel MainPageGridViewModel
        {
            get => mainPageGridViewModel;
            private set
            {
                if (Equals(mainPageGridViewModel, value))
                {
                    return;
                }
                mainPageGridViewModel = value;
                NotifyPropertyChanged(nameof(MainPageGridViewModel));
            }
        }

        public ConditionalAdvertViewModel ConditionalAdvertViewModel
        {
            get => conditionalAdvertViewModel;
            private set
            {
                if (Equals(conditionalAdvertViewModel, value))
                {
                    return;
                }
                conditionalAdvertViewModel = value;
                NotifyPropertyChanged(nameof(ConditionalAdvertViewModel));
            }
        }

        /// <summary>
        /// Set after each page appearance to the sign-in result, and false whenever
        /// CanUseGoogleServices is off.
        /// </summary>
        public bool IsLeaderboardButtonVisible
        {
            get => isLeaderboardButtonVisible;
            set
            {
                if (isLeaderboardButtonVisible == value)
                {
                    return;
                }
                isLeaderboardButtonVisible = value;
                NotifyPropertyChanged(nameof(IsLeaderboardButtonVisible));
            }
        }

        /// <summary>
        /// Copied from the platform configuration in the constructor; it gates the sign-in attempt
        /// when the page appears.
        /// </summary>
        public bool CanUseGoogleServices
        {
            get => canUseGoogleServices;
            set
            {
                if (canUseGoogleServices == value)
                {
                    return;
                }
                canUseGoogleServices = value;
                NotifyPropertyChanged(nameof(CanUseGoogleServices));
            }
        }

        public bool CanShowShareApp
        {
            get => canShowShareApp;
            set
            {
                if (canShowShareApp == value)
                {
                    return;
                }
                canShowShareApp = value;
                NotifyPropertyChanged(nameof(CanShowShareApp));
            }
        }

        public MainViewModel(
            INavigationService navigationService,
            IViewModelFactory viewModelFactory,
            ILeaderboardService leaderboardService,
            IViewFactory viewFactory,
            IPreferencesService preferencesService,
            IAdsConsentService adsConsentService,
            IAdsService adsService,
            IResourceReaderService resourceReaderService,
            IPlatformSpecificConfiguration platformSpecificConfiguration)
        {
            // Each service is null-checked and stored here. platformSpecificConfiguration is only
            // read, and is neither checked nor kept.
            _navigationService = navigationService
                ?? throw new System.ArgumentNullException(nameof(navigationService));
            _viewModelFactory = viewModelFactory
                ?? throw new System.ArgumentNullException(nameof(viewModelFactory));
            _leaderboardService = leaderboardService
                ?? throw new System.ArgumentNullException(nameof(leaderboardService));
            _viewFactory = viewFactory
                ?? throw new System.ArgumentNullException(nameof(viewFactory));
            _preferencesService = preferencesService
                ?? throw new System.ArgumentNullException(nameof(preferencesService));
            _adsConsentService = adsConsentService
                ?? throw new System.ArgumentNullException(nameof(adsConsentService));
            _adsService = adsService
                ?? throw new System.ArgumentNullException(nameof(adsService));
            _resourceReaderService = resourceReaderService
                ?? throw new System.ArgumentNullException(nameof(resourceReaderService));
            // Builds all six commands, including the PageAppearingCommand that is not declared in
            // this class.
            InitializeCommands();

            // Created only to apply the stored theme to the app resources (dark when the stored
            // value is not Light).
            viewModelFactory.Create<SettingsViewModel>().SetResourceDictionary();
            ConditionalAdvertViewModel = viewModelFactory.Create<ConditionalAdvertViewModel>();
            MainPageGridViewModel = _viewModelFactory.Create<MainPageGridViewModel>();
            // Gives the grid view model a back-reference to this page model.
            MainPageGridViewModel.MainViewModel = this;
            // CanUseGoogleServices must hold its value before the page appears, because
            // OnPageAppearingAsync reads it to decide on sign-in.
            CanUseGoogleServices = platformSpecificConfiguration.CanUseGoogleServices;
            CanShowShareApp = platformSpecificConfiguration.CanShowShareApp;
            // Runs last; when no consent answer is stored yet, it subscribes to the consent events
            // and shows the dialog.
            CheckConsent();
        }

        private void InitializeCommands()
        {
            ShowLeaderboardsCommand = new AsyncCommand(async () =>
            {
                await _leaderboardService.ShowAllLeaderboard();
            });
            PageAppearingCommand = new AsyncCommand(OnPageAppearingAsync);
            ShowSettingsCommand = new AsyncCommand(OnShowSettings);
            SignInCommand = new AsyncCommand(OnSignInClick);
            ShareCommand = new AsyncCommand(OnShareClick);
            LastPageCommand = new AsyncCommand(LastPage);
        }

        private async Task LastPage()
        {
            // Opens the end-game page directly with a fixed ten-minute time, handing the
            // initialization object to the view-model factory.
            var endGame = new EndGameInitializationObject
            {
                Time = System.TimeSpan.FromMinutes(10),
                LeaderboardCode = "YOUR_LEADERBOARD_ID"
            };
            var endGamePage = _viewFactory.Create<EndGameView>();
            endGamePage.BindingContext = _viewModelFactory.Create<EndGameViewModel>(endGame);
            await _navigationService.PushAsync(endGamePage);
        }

        private async Task OnShareClick()
        {
            // Text and title are read from resources by key; the store link goes in as Uri to the
            // Xamarin.Essentials share sheet.
            var shareTextRequest = new ShareTextRequest
            {
                Text = _resourceReaderService.Get("DownloadAppFromGooglePlay") + ":",
                Title = _resourceReaderService.Get("ShareApp"),
                Uri = "https://play.google.com/store/apps/details?id=com.samplestudio.sudoku"
            };
            await Share.RequestAsync(shareTextRequest);
        }

        private async Task OnSignInClick()
        {
            // The view model is created first and set as the page's BindingContext before the
            // push, so the page is bound when it first shows.
            var loginViewModel = _viewModelFactory.Create<LoginPageViewModel>();
            var loginPage = _viewFactory.Create<LoginPage>();
            loginPage.BindingContext = loginViewModel;
            // PushAsync stacks the login page on top, so going back returns to the main page.
            await _navigationService.PushAsync(loginPage);
        }

        /// <summary>
        /// Public wrapper that lets other objects holding this view model, for example through
        /// MainPageGridViewModel.MainViewModel, set IsBusy.
        /// </summary>
        public void SetIsBusy(bool isBusy)
        {
            IsBusy = isBusy;
        }

        private async Task OnPageAppearingAsync()
        {
            // Busy state is cleared first, so the page is not left busy while sign-in is awaited.
            IsBusy = false;

            MessagingCenter.Instance.Send(this, GlobalMessages.PageAppearingEvent);
            await Task.Delay(100);
            // Without CanUseGoogleServices, signedIn stays false and no sign-in is tried;
            // otherwise the button shows only if SignInAsync returns true.
            var signedIn = CanUseGoogleServices;
            if (signedIn)
            {
                signedIn = await _leaderboardService.SignInAsync();
            }
            IsLeaderboardButtonVisible = signedIn;
        }

        private void CheckConsent()
        {
            // The stored acceptance flag defaults to false, so the dialog keeps appearing on each
            // construction until one of the handlers saves a choice.
            var consentAnswerAlreadyExists = _preferencesService.Get(StaticConfiguration.Preferences.TermsAndConditionAcceptance, false);
            if (!consentAnswerAlreadyExists)
            {
                // Both handlers are attached together; whichever event fires first detaches both,
                // so only one choice is recorded.
                _adsConsentService.PersonalAdsSelected += ConsentService_PersonalAdsSelected;
                _adsConsentService.NonPersonalAdsSelected += ConsentService_NonPersonalAdsSelected;
                _adsConsentService.ShowConsent(
                    "http://www.samplestudio.example/appterms/sudoku-terms-and-conditions.html",
                    "http://www.samplestudio.example/privacypolicies/sudoku-free-privacy-policy.html");
            }
        }

        /// <summary>
        /// Non-personal choice: turns personalised ads off and stores acceptance so CheckConsent
        /// skips the dialog later.
        /// </summary>
        private void ConsentService_NonPersonalAdsSelected(object sender, System.EventArgs e)
        {
            _adsConsentService.PersonalAdsSelected -= ConsentService_PersonalAdsSelected;
            // Because both handlers are detached first, a second or repeated event no longer
            // reaches this instance.
            _adsConsentService.NonPersonalAdsSelected -= ConsentService_NonPersonalAdsSelected;
            _adsService.CanShowPersonalAds = false;
            // This is the same key CheckConsent reads.
            _preferencesService.Set(StaticConfiguration.Preferences.TermsAndConditionAcceptance, true);
        }

        /// <summary>
        /// Personal choice: same steps as the non-personal handler, but it turns personalised ads
        /// on.
        /// </summary>
        private void ConsentService_PersonalAdsSelected(object sender, System.EventArgs e)
        {
            _adsConsentService.PersonalAdsSelected -= ConsentService_PersonalAdsSelected;
            _adsConsentService.NonPersonalAdsSelected -= ConsentService_NonPersonalAdsSelected;
            _adsService.CanShowPersonalAds = true;
            _preferencesService.Set(StaticConfiguration.Preferences.TermsAndConditionAcceptance, true);
        }


        /// <summary>
        /// The settings page gets a new SettingsViewModel each time it opens, separate from the one
        /// used in the constructor.
        /// </summary>
        private async Task OnShowSettings()
        {
            var settingsPage = _viewFactory.Create<SettingsView>();
            settingsPage.BindingContext = _viewModelFactory.Create<SettingsViewModel>();
            await _navigationService.PushAsync(settingsPage);
        }
    }
}
