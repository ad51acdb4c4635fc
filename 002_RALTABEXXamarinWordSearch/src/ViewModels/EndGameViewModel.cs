/*
 * Backs the end-of-game page: it shows the total play time, lets the player return to the main
 * menu and opens the leaderboard whose code came with the initialization object. Initialized
 * stores the time and the code. When the page appears, the view model signs in to the leaderboard
 * service and shows the leaderboard button only if that succeeds. Sign-in and showing are both
 * skipped when the platform cannot use Google services.
 */
using System;
using System.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using RALTABEX.Core.MVVM.Xamarin;
using RALTABEX.Core.MVVM.Xamarin.Navigation;
using RALTABEX.Xamarin.WordSearch.InitializationObjects;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;

namespace RALTABEX.Xamarin.WordSearch.ViewModels
{
    public class EndGameViewModel : ViewModelXamarinPageBase
    {
        private TimeSpan _totalTime;
        private IAsyncCommand _goToMainMenuCommand;
        private readonly ILeaderboardService _leaderboardService;
        private readonly IPlatformSpecificConfiguration _platformSpecificConfiguration;
        private IAsyncCommand _showLeaderboardsCommand;
        /// <summary>
        /// Leaderboard code from the initialization object; it stays null if Initialized received
        /// no EndGameInitializationObject.
        /// </summary>
        private string _leaderboardCode;
        private bool _isLeaderboardButtonVisible;

        public TimeSpan TotalTime
        {
            get
            {
                return _totalTime;
            }
            set
            {
                if (TimeSpan.Equals(_totalTime, value))
                {
                    return;
                }

                _totalTime = value;
                NotifyPropertyChanged();
            }
        }

        public IAsyncCommand GoToMainMenuCommand
        {
            get { return _goToMainMenuCommand; }
            private set
            {
                if (Equals(_goToMainMenuCommand, value))
                {
                    return;
                }

                _goToMainMenuCommand = value;
                NotifyPropertyChanged();
            }
        }

        public IAsyncCommand ShowLeaderboardsCommand
        {
            get { return _showLeaderboardsCommand; }
            private set
            {
                if (Equals(_showLeaderboardsCommand, value))
                {
                    return;
                }

                _showLeaderboardsCommand = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsLeaderboardButtonVisible
        {
            get
            {
                return _isLeaderboardButtonVisible;
            }

            set
            {
                if (_isLeaderboardButtonVisible == value)
                {
                    return;
                }

                _isLeaderboardButtonVisible = value;

                NotifyPropertyChanged();
            }
        }

        public EndGameViewModel(INavigationService navigationService, ILeaderboardService leaderboardService, IPlatformSpecificConfiguration platformSpecificConfiguration)
        {
            GoToMainMenuCommand = new AsyncCommand(async () =>
            {
                // Pops the navigation stack back to its root page.
                await navigationService.PopToRootAsync();
            });

            ShowLeaderboardsCommand = new AsyncCommand(OnShowLeaderboards);

            // PageAppearingCommand comes from the base class; assigning it here lets the sign-in
            // check run when the page appears.
            PageAppearingCommand = new AsyncCommand(OnPageAppearingAsync);

            _leaderboardService = leaderboardService ?? throw new ArgumentNullException(nameof(leaderboardService));

            _platformSpecificConfiguration = platformSpecificConfiguration ?? throw new ArgumentNullException(nameof(platformSpecificConfiguration));
        }

        private async Task OnPageAppearingAsync()
        {
            // Without Google services, SignInAsync is never called and the button stays hidden;
            // otherwise the button's visibility follows the sign-in result.
            bool isSignedIn = _platformSpecificConfiguration.CanUseGoogleServices;

            if (isSignedIn)
            {
                isSignedIn = await _leaderboardService.SignInAsync();
            }

            IsLeaderboardButtonVisible = isSignedIn;
        }

        private async Task OnShowLeaderboards()
        {
            bool isConnected = _platformSpecificConfiguration.CanUseGoogleServices;

            if (isConnected)
            {
                // Connection is checked again on each tap, and only a connected service is asked
                // to show the leaderboard.
                isConnected = await _leaderboardService.IsConnectedAsync();
            }

            if (isConnected)
            {
                try
                {
                    // Any exception from showing the leaderboard is caught and dropped, so a
                    // failure leaves the page as it was.
                    await _leaderboardService.ShowLeaderboard(_leaderboardCode);
                }
                catch
                {
                }
            }
        }

        public override void Initialized(object parameter)
        {
            // A null parameter or any other type leaves TotalTime and the leaderboard code
            // unchanged.
            if (parameter != null)
            {
                if (parameter is EndGameInitializationObject endGameInitializationObject)
                {
                    if (endGameInitializationObject != null)
                    {
                        TotalTime = endGameInitializationObject.Time;

                        _leaderboardCode = endGameInitializationObject.LeaderboardCode;
                    }
                }
            }
        }
    }
}
