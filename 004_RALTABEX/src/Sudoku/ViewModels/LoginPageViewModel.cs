/*
 * Drives the sign-in page: on appearing it clears the leaderboard service's cached values and
 * attempts a sign-in, then enables the Google sign-in button only if that attempt returned false.
 * Tapping the button shows the sign-in intent and updates the button by the same rule, and a back
 * command pops the page.
 */
using System;
using System.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using RALTABEX.Core.MVVM.Xamarin;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using INavigationService = RALTABEX.Core.MVVM.Xamarin.Navigation.INavigationService;

namespace RALTABEX.Sudoku.ViewModels
{
    public class LoginPageViewModel : ViewModelXamarinPageBase
    {
        #region Private properties

        private IAsyncCommand _loginToGoogleCommand;
        private IAsyncCommand _goBackCommand;
        private bool _isGoogleSignInButtonEnabled;
        private readonly ILeaderboardService _leaderboardService;

        #endregion

        #region Public properties

        public IAsyncCommand LoginToGoogleCommand
        {
            get => _loginToGoogleCommand;
            private set
            {
                if (Equals(_loginToGoogleCommand, value)) return;
                _loginToGoogleCommand = value;
                NotifyPropertyChanged(nameof(LoginToGoogleCommand));
            }
        }

        public IAsyncCommand GoBackCommand
        {
            get => _goBackCommand;
            private set
            {
                if (Equals(_goBackCommand, value)) return;
                _goBackCommand = value;
                NotifyPropertyChanged(nameof(GoBackCommand));
            }
        }

        public bool IsGoogleSignInButtonEnabled
        {
            get => _isGoogleSignInButtonEnabled;
            set
            {
                if (_isGoogleSignInButtonEnabled == value) return;
                _isGoogleSignInButtonEnabled = value;
                NotifyPropertyChanged(nameof(IsGoogleSignInButtonEnabled));
            }
        }

        #endregion

        #region Constructors

        public LoginPageViewModel(ILeaderboardService leaderboardService, INavigationService navigationService)
        {
            _leaderboardService = leaderboardService ?? throw new ArgumentNullException(nameof(leaderboardService));
            LoginToGoogleCommand = new AsyncCommand(LoginToGoogle);
            // PageAppearingCommand is inherited rather than declared here; assigning it routes
            // page appearance to OnLoginPageAppearing.
            PageAppearingCommand = new AsyncCommand(OnLoginPageAppearing);
            GoBackCommand = new AsyncCommand(async () => await navigationService.PopAsync());
        }

        #endregion

        #region Private methods

        protected async Task OnLoginPageAppearing()
        {
            base.OnPageAppearing();

            // Cleared before the sign-in starts, so the attempt does not see values cached before
            // this appearance.
            _leaderboardService.ResetCachedValues();

            // The sign-in task starts before the delay, so the 100 ms wait runs alongside it and
            // the total wait is at least 100 ms.
            var signInTask = _leaderboardService.SignInAsync();

            await Task.Delay(100);

            var result = await signInTask;
            // A true result disables the button and false enables it; LoginToGoogle applies the
            // same rule to the intent's result.
            IsGoogleSignInButtonEnabled = !result;
        }

        private async Task LoginToGoogle()
        {
            var result = await _leaderboardService.ShowGoogleSignInIntent();
            IsGoogleSignInButtonEnabled = !result;
        }

        #endregion
    }
}
