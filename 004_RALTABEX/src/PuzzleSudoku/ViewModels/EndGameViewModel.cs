/*
 * Backs the end-of-game page that shows the total play time and offers leaderboard and
 * return-to-main actions. Initialized receives the time and leaderboard key from the finished
 * game. When the page appears, it tries a leaderboard sign-in, and the result decides whether the
 * leaderboard button is shown. Opening the leaderboard checks again that the platform allows
 * Google services and that the service is connected.
 */
using AsyncAwaitBestPractices.MVVM;
using RALTABEX.Core.MVVM.Xamarin;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.InitializationObjects;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using INavigationService = RALTABEX.Core.MVVM.Xamarin.Navigation.INavigationService;

namespace RALTABEX.PuzzleSudoku.ViewModels
{
    public class EndGameViewModel : ViewModelXamarinPageBase
    {
        private bool _isLeaderboardButtonVisible;
        private TimeSpan _totalTime;
        /// <summary>
        /// Set only in Initialized; it stays null if the page receives no
        /// EndGameInitializationObject.
        /// </summary>
        private string _leaderboardCode;
        private readonly INavigationService _navigationService;
        private readonly ILeaderboardService _leaderboardService;
        private readonly IPlatformSpecificConfiguration _platformSpecificConfiguration;

        public IAsyncCommand GoToMainCommand { get; }

        public IAsyncCommand ShowLeaderboardsCommand { get; }

        /// <summary>
        /// If true, the show leaderboard button is visible
        /// </summary>
        public bool IsLeaderboardButtonVisible
        {
            get => _isLeaderboardButtonVisible;
            set 
            {
                if(_isLeaderboardButtonVisible == value)
                    return;

                _isLeaderboardButtonVisible = value;
                NotifyPropertyChanged(nameof(IsLeaderboardButtonVisible));
            }
        }

        public TimeSpan TotalTime 
        {
            get => _totalTime;
            set
            {
                // TimeSpan equality compares durations, so an equal time raises no notification.
                if (TimeSpan.Equals(_totalTime, value))
                    return;

                _totalTime = value;                
                NotifyPropertyChanged(nameof(TotalTime));
            }
        }

        public EndGameViewModel(INavigationService navigationService, 
                                ILeaderboardService leaderboardService,
                                IPlatformSpecificConfiguration platformSpecificConfiguration)
        {
            _navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
            _leaderboardService = leaderboardService ?? throw new ArgumentNullException(nameof(leaderboardService));
            _platformSpecificConfiguration = platformSpecificConfiguration ?? throw new ArgumentNullException(nameof(platformSpecificConfiguration));

            // PageAppearingCommand comes from the base page class, which is expected to run it
            // when the page appears.
            PageAppearingCommand = new AsyncCommand(OnPageAppearingAsync);
            GoToMainCommand = new AsyncCommand(PopToRoot);
            ShowLeaderboardsCommand = new AsyncCommand(OnShowLeaderboards);
        }
               
        private async Task PopToRoot()
        {
            // Returns to the root page, removing this page and everything pushed above the root.
            await _navigationService.PopToRootAsync();
        }

        private async Task OnShowLeaderboards()
        {
            // Starts as the platform capability, so the connection check runs only where Google
            // services can be used.
            bool isSignedIn = _platformSpecificConfiguration.CanUseGoogleServices;

			if (isSignedIn)
				isSignedIn = await _leaderboardService.IsConnectedAsync();

			if (isSignedIn)
            {
                try
                {
                    // Any exception from showing the leaderboard is caught and ignored, so the
                    // command completes without feedback.
                    await _leaderboardService.ShowLeaderboard(_leaderboardCode);
                }
                catch
                {
                }
            }
        }

        private async Task OnPageAppearingAsync()
        {
            bool isConnected = _platformSpecificConfiguration.CanUseGoogleServices;
            // Sign-in is attempted only where the platform allows Google services; otherwise the
            // button stays hidden.
            if (isConnected)
                isConnected = await _leaderboardService.SignInAsync();

            IsLeaderboardButtonVisible = isConnected;
        }

        public override void Initialized(object parameter)
        {
            // A null or different parameter type leaves TotalTime and the leaderboard key
            // unchanged.
            var initializationObject = parameter as EndGameInitializationObject;
            if (initializationObject != null)
            {
                TotalTime = initializationObject.Time;
                _leaderboardCode = initializationObject.LeaderboardCode;
            }
        }
    }
}
