/*
 * Backs the main page's title bar: it exposes the commands for settings, leaderboards, sign-in and
 * sharing, and flags that decide which buttons show. Each command is built once in the constructor
 * and forwards to a private handler that either pushes a newly built page through the navigation
 * service or calls a platform or leaderboard service. The leaderboard button's visibility is not
 * set up front; it is recalculated each time MainViewModel broadcasts its page-appearing message,
 * which this class subscribes to when constructed. The sharing and platform-service flags are
 * copied from the platform configuration only once, at construction.
 */
using AsyncAwaitBestPractices.MVVM;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Commands;
using RALTABEX.Core.MVVM.Xamarin;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Core.MVVM.Xamarin.Navigation;
using RALTABEX.Core.MVVM.Xamarin.Messages;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using RALTABEX.Xamarin.WordSearch.Views;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Share = Xamarin.Essentials.Share;

namespace RALTABEX.Xamarin.WordSearch.ViewModels
{
    public class MainPageTitleViewModel : ViewModelBase
    {
        /// <summary>
        /// Stays false until the first page-appearing message has been handled, so the leaderboard
        /// button is hidden until sign-in has been attempted.
        /// </summary>
        private bool _isLeaderboardButtonVisible;
        private bool _canShowShareApp;
        private bool _canUseGoogleServices;

        private readonly IViewModelFactory _viewModelFactory;
        private readonly IViewFactory _viewFactory;
        private readonly ILeaderboardService _leaderboardService;
        private readonly INavigationService _navigationService;
        private readonly IPlatformSpecificConfiguration _platformSpecificConfiguration;

        private ICommand _showSettingsCommand;
        private ICommand _showLeaderboardsCommand;
        private ICommand _signInCommand;
        private ICommand _shareCommand;
        
        public bool IsLeaderboardButtonVisible
        {
            get { return _isLeaderboardButtonVisible; }
            set
            {
                if (_isLeaderboardButtonVisible == value)
                    return;

                _isLeaderboardButtonVisible = value;
                NotifyPropertyChanged(nameof(IsLeaderboardButtonVisible));
            }
        }

        public bool CanShowShareApp
        {
            get { return _canShowShareApp; }
            set
            {
                if (_canShowShareApp == value)
                    return;

                _canShowShareApp = value;
                NotifyPropertyChanged(nameof(CanShowShareApp));            
            }
        }

        public bool CanUseGoogleServices
        {
            get { return _canUseGoogleServices; }
            set
            {
                if (_canUseGoogleServices == value)
                    return;

                _canUseGoogleServices = value;
                NotifyPropertyChanged(nameof(CanUseGoogleServices));
            }
        }

        public ICommand ShowSettingsCommand
        {
            get { return _showSettingsCommand; }
            private set
            {
                if (Equals(_showSettingsCommand, value))
                    return;

                _showSettingsCommand = value;
                NotifyPropertyChanged(nameof(ShowSettingsCommand));
            }
        }

        public ICommand ShowLeaderboardsCommand
        {
            get { return _showLeaderboardsCommand; }
            private set
            {
                if (Equals(_showLeaderboardsCommand, value))
                    return;

                _showLeaderboardsCommand = value;
                NotifyPropertyChanged(nameof(ShowLeaderboardsCommand));
            }
        }

        public ICommand SignInCommand
        {
            get { return _signInCommand; }
            private set
            {
                if (Equals(_signInCommand, value))
                    return;

                _signInCommand = value;
                NotifyPropertyChanged(nameof(SignInCommand));
            }
        }

        public ICommand ShareCommand
        {
            get { return _shareCommand; }
            private set
            {
                if (Equals(_shareCommand, value))
                    return;

                _shareCommand = value;
                NotifyPropertyChanged(nameof(ShareCommand));
            }
        }

        /// <summary>
        /// The services are null-checked and assigned before InitializeCommands and the
        /// subscription, because both the handlers and the message callback read these fields.
        /// </summary>
        public MainPageTitleViewModel(IViewModelFactory viewModelFactory, IViewFactory viewFactory, INavigationService navigationService, ILeaderboardService leaderboardService, IPlatformSpecificConfiguration platformSpecificConfiguration)
        {
            _viewModelFactory = viewModelFactory ?? throw new ArgumentNullException(nameof(viewModelFactory));
            _viewFactory = viewFactory ?? throw new ArgumentNullException(nameof(viewFactory));
            _navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
            _leaderboardService = leaderboardService ?? throw new ArgumentNullException(nameof(leaderboardService));
            _platformSpecificConfiguration = platformSpecificConfiguration ?? throw new ArgumentNullException(nameof(platformSpecificConfiguration));

            InitializeCommands();

            // MainViewModel sends this message from its own OnPageAppearing with itself as sender,
            // so the leaderboard flag is refreshed each time the main page appears.
            MessagingCenter.Subscribe<MainViewModel>(this, GlobalMessages.PageAppearingEvent, async sender => { await OnPageAppearing(sender); });

            // These flags are read once here; a later change in the configuration is not picked up
            // by these properties.
            CanUseGoogleServices = _platformSpecificConfiguration.CanUseGoogleServices;
            CanShowShareApp = _platformSpecificConfiguration.CanShowShareApp;
        }

        private void InitializeCommands()
        {
            ShowSettingsCommand = new CommandAsync(() => GoToSettingsPage());
            ShowLeaderboardsCommand = new CommandAsync(OnShowLeaderboards);
            SignInCommand = new CommandAsync(() => OnSignInClick());
            ShareCommand = new CommandAsync(OnShareClick);
        }

        /// <summary>
        /// Opens the platform share sheet through Xamarin.Essentials with a fixed text, title and
        /// store-listing link; the same request is built in SettingsViewModel.
        /// </summary>
        private async Task OnShareClick()
        {
            var message = new ShareTextRequest
            {
                Text = "Download the application from Google Play:",
                Title = "Share game..",
                Uri = "https://play.google.com/store/apps/details?id=raltabex.wordsearch.word.search.brain.puzzle.free.offline"
            };

            await Share.RequestAsync(message);
        }

        /// <summary>
        /// The view and its view model come from separate factories, so the binding context has to
        /// be set by hand before the page is pushed.
        /// </summary>
        private async Task OnSignInClick()
        {
            var viewModel = _viewModelFactory.Create<LoginPageViewModel>();
            var view = _viewFactory.Create<LoginPage>();
            view.BindingContext = viewModel;

            await _navigationService.PushAsync(view);
        }

        private async Task OnShowLeaderboards()
        {
            await _leaderboardService.ShowAllLeaderboard();
        }

        /// <summary>
        /// The sender is not used; the configuration is read again here rather than through the
        /// CanUseGoogleServices property.
        /// </summary>
        private async Task OnPageAppearing(ViewModelXamarinPageBase sender)
        {           
            if (_platformSpecificConfiguration.CanUseGoogleServices)
            {
                // Sign-in starts before the delay and runs alongside it, so the flag is assigned
                // after whichever takes longer: a 30 ms sign-in still waits the full 100 ms, while
                // a 2 s sign-in waits about 2 s.
                var signInTask = _leaderboardService.SignInAsync();
                await Task.Delay(100);

                // The button becomes visible only when SignInAsync returns true; a false result
                // hides it again on a later appearance.
                IsLeaderboardButtonVisible = await signInTask;
            }
            else
            {
                // When the configuration rules these services out, the button is hidden without
                // any sign-in attempt.
                IsLeaderboardButtonVisible = false;
            }
        }

        /// <summary>
        /// Follows the same pattern as OnSignInClick: build the page, attach a fresh
        /// SettingsViewModel as its binding context, then push it.
        /// </summary>
        private async Task GoToSettingsPage()
        {
            var settingsPage = _viewFactory.Create<SettingsPage>();
            settingsPage.BindingContext = _viewModelFactory.Create<SettingsViewModel>();
            await _navigationService.PushAsync(settingsPage);
        }
    }
}
