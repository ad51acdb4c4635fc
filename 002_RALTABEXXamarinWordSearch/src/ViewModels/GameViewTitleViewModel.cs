/*
 * Backs the game page's title bar: it shows the difficulty and the elapsed time that GameViewModel
 * pushes in, and offers pause and back commands. IsLandscapeAndLightTheme is computed on each
 * read, so the view model subscribes to GameViewModel's orientation-change message and raises a
 * property change for it when the message arrives.
 */
using System;
using System.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Core.MVVM.Xamarin.Navigation;
using RALTABEX.Xamarin.WordSearch.Configurations;
using RALTABEX.Xamarin.WordSearch.Enums;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using RALTABEX.Xamarin.WordSearch.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.ViewModels {

	public class GameViewTitleViewModel : ViewModelBase {

		private IAsyncCommand _pauseClickCommand;
		private IAsyncCommand _goBackCommand;
		private Difficulty _difficulty;
		private TimeSpan _totalTime;
		private readonly INavigationService _navigationService;
		private readonly IViewFactory _viewFactory;
		private readonly IViewModelFactory _viewModelFactory;
		private readonly IThemeService _themeService;

		public IAsyncCommand PauseClickCommand {
			get => _pauseClickCommand;
			private set {
				if (Equals(_pauseClickCommand, value)) return;
				_pauseClickCommand = value;
				NotifyPropertyChanged(nameof(PauseClickCommand));
			}
		}
		public IAsyncCommand GoBackCommand {
			get => _goBackCommand;
			private set {
				if (Equals(_goBackCommand, value)) return;
				_goBackCommand = value;
				NotifyPropertyChanged(nameof(GoBackCommand));
			}
		}
		public Difficulty Difficulty {
			get => _difficulty;
			set {
				if (_difficulty == value) return;
				_difficulty = value;
				NotifyPropertyChanged(nameof(Difficulty));
			}
		}
		public TimeSpan TotalTime {
			get => _totalTime;
			set {
				if (TimeSpan.Equals(_totalTime, value)) return;
				_totalTime = value;
				NotifyPropertyChanged(nameof(TotalTime));
			}
		}
		public GameViewTitleViewModel(INavigationService navigationService,
									  IViewFactory viewFactory,
									  IViewModelFactory viewModelFactory,
									  IThemeService themeService) {

			_navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
			_viewFactory = viewFactory ?? throw new ArgumentNullException(nameof(viewFactory));
			_viewModelFactory = viewModelFactory ?? throw new ArgumentNullException(nameof(viewModelFactory));
			_themeService = themeService ?? throw new ArgumentNullException(nameof(themeService));

			PauseClickCommand = new AsyncCommand(PauseClicked);
			GoBackCommand = new AsyncCommand(GoBack);

            // Only messages sent by a GameViewModel sender with this message name reach the
            // handler.
            MessagingCenter.Instance.Subscribe<GameViewModel>(this, Messages.GamePage_OrientationChanged, OnGamePageOrientationChanged);
        }


        //
        // Public Functions
        // 
        public bool IsLandscapeAndLightTheme 
			=> DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Landscape && _themeService.CurrentTheme == Theme.Light;


        //
        // Event handlers
        //
        private async Task PauseClicked() {

			// Each click builds a new pause view with its own PauseViewModel and pushes it on top
			// of the game page.
			var view = _viewFactory.Create<PauseView>();
			var pauseViewModel = _viewModelFactory.Create<PauseViewModel>();
			view.BindingContext = pauseViewModel;
			
			await _navigationService.PushAsync(view);
		}
		private async Task GoBack() {
			// Pops the top page, which is the game page while this title bar is showing.
			await _navigationService.PopAsync();
		}
        private void OnGamePageOrientationChanged(GameViewModel viewModel) {
            // The message's sender is not used; the handler only makes bindings read the computed
            // property again.
            NotifyPropertyChanged(nameof(IsLandscapeAndLightTheme));
        }

    }
}
