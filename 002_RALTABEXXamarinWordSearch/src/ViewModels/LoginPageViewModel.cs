/*
 * Backs the sign-in page for the leaderboard service. Each time the page appears, it clears the
 * service's cached values, tries to sign in, and enables the sign-in button only if that fails.
 * The login command shows the Google sign-in prompt and disables the button once the request is
 * accepted.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Commands;
using RALTABEX.Core.MVVM.Xamarin;
using RALTABEX.Core.MVVM.Xamarin.Navigation;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;

namespace RALTABEX.Xamarin.WordSearch.ViewModels {

	public class LoginPageViewModel : ViewModelXamarinPageBase {

		private bool _isGoogleSignInButtonEnabled;
		private ICommand _loginToGoogleCommand;
		private ICommand _goBackCommand;
		private readonly ILeaderboardService _leaderboardService;

		public bool IsGoogleSignInButtonEnabled {
			get => _isGoogleSignInButtonEnabled;
			set {
				if (_isGoogleSignInButtonEnabled == value) return;
				_isGoogleSignInButtonEnabled = value;
				NotifyPropertyChanged(nameof(IsGoogleSignInButtonEnabled));
			}
		}
		public ICommand LoginToGoogleCommand {
			get => _loginToGoogleCommand;
			private set {
				if (Equals(_loginToGoogleCommand, value)) return;
				_loginToGoogleCommand = value;
				NotifyPropertyChanged(nameof(LoginToGoogleCommand));
			}
		}
		public ICommand GoBackCommand {
			get => _goBackCommand;
			private set {
				if (Equals(_goBackCommand, value)) return;
				_goBackCommand = value;
				NotifyPropertyChanged(nameof(GoBackCommand));
			}
		}

		public LoginPageViewModel(ILeaderboardService leaderboardService, INavigationService navigationService) {

			LoginToGoogleCommand = new CommandAsync(LoginToGoogle);
			// The appearing logic runs through PageAppearingCommand, and the handler calls the
			// base appearing method itself.
			PageAppearingCommand = new CommandAsync(OnLoginPageAppearing);

			_leaderboardService = leaderboardService ?? throw new ArgumentNullException(nameof(leaderboardService));
			GoBackCommand = new Command(async () => await navigationService.PopAsync());
		}

		protected async Task OnLoginPageAppearing() {

			base.OnPageAppearing();
			_leaderboardService.ResetCachedValues();
			// Sign-in starts before the delay, so the two overlap and the result is awaited no
			// sooner than 100 ms later.
			var signInTask = _leaderboardService.SignInAsync();
			await Task.Delay(100);
			var isSignedIn = await signInTask;
			// The button stays enabled only when the user is not signed in.
			IsGoogleSignInButtonEnabled = !isSignedIn;
		}
		private async Task LoginToGoogle() {
			bool acceptedRequest = await _leaderboardService.ShowGoogleSignInIntent();
			// A declined or failed request leaves the button enabled so the user can try again.
			IsGoogleSignInButtonEnabled = !acceptedRequest;
		}
		
	}
}
