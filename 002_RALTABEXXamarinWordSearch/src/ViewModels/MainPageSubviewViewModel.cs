/*
 * Backs the main menu's difficulty choices: each of the four game commands opens a game of the
 * matching GameViewModel subtype through GoToGamePage. That method gates repeat requests with
 * IsIdle and IsBusy, reads the current device orientation, builds the game view model with it,
 * locks the orientation, and pushes a portrait or landscape game page bound to that view model.
 * IsBusy is cleared when the main view model broadcasts that its page is appearing again.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Commands;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Core.MVVM.Xamarin.Navigation;
using RALTABEX.Core.MVVM.Xamarin.Messages;
using RALTABEX.Xamarin.WordSearch.Configurations;
using RALTABEX.Xamarin.WordSearch.InitializationObjects;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using RALTABEX.Xamarin.WordSearch.ViewModels.GameViewModels;
using RALTABEX.Xamarin.WordSearch.Views;
using Plugin.DeviceOrientation.Abstractions;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.ViewModels {

	public class MainPageSubviewViewModel : ViewModelBase {

		//
		// Private fields
		//
		private ICommand _easyGameCommand;
		private ICommand _mediumGameCommand;
		private ICommand _hardGameCommand;
		private ICommand _expertGameCommand;
		private ICommand _savedGamesCommand;
		/// <summary>
		/// Settable from outside; this class never reads it.
		/// </summary>
		private MainViewModel _mainViewModel;
		private readonly IViewModelFactory _viewModelFactory;
		private readonly INavigationService _navigationService;
		private readonly IViewFactory _viewFactory;
		private readonly IDeviceOrientationService _deviceOrientationService;


		//
		// Public Functions
		//
		public ICommand EasyGameCommand {
			get => _easyGameCommand;
			private set {
				if (Equals(_easyGameCommand, value)) return;
				_easyGameCommand = value;
				NotifyPropertyChanged(nameof(EasyGameCommand));
			}
		}
		public ICommand MediumGameCommand {
			get => _mediumGameCommand;
			private set {
				if (Equals(_mediumGameCommand, value)) return;
				_mediumGameCommand = value;
				NotifyPropertyChanged(nameof(MediumGameCommand));
			}
		}
		public ICommand HardGameCommand {
			get => _hardGameCommand;
			private set {
				if (Equals(_hardGameCommand, value)) return;
				_hardGameCommand = value;
				NotifyPropertyChanged(nameof(HardGameCommand));
			}
		}
		public ICommand ExpertGameCommand {
			get => _expertGameCommand;
			private set {
				if (Equals(_expertGameCommand, value)) return;
				_expertGameCommand = value;
				NotifyPropertyChanged(nameof(ExpertGameCommand));
			}
		}
		public ICommand SavedGamesCommand {
			get => _savedGamesCommand;
			private set {
				if (Equals(_savedGamesCommand, value)) return;
				_savedGamesCommand = value;
				NotifyPropertyChanged(nameof(SavedGamesCommand));
			}
		}
		public MainViewModel MainViewModel {
			get => _mainViewModel;
			set {
				if (Equals(_mainViewModel, value)) return;
				_mainViewModel = value;
				NotifyPropertyChanged(nameof(MainViewModel));
			}
		}

		//
		// Constructors
		// 
		public MainPageSubviewViewModel(IViewModelFactory viewModelFactory,
										INavigationService navigationService,
										IViewFactory viewFactory,
										IDeviceOrientationService deviceOrientationService) {

			InitializeCommands();

			// Only messages whose sender is a MainViewModel are received, so the same message sent
			// by a game page does not reset IsBusy.
			MessagingCenter.Instance.Subscribe<MainViewModel>(this, GlobalMessages.PageAppearingEvent, (sender) => OnPageAppearing(sender));
			
			_viewModelFactory = viewModelFactory ?? throw new ArgumentNullException(nameof(viewModelFactory));
			_navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
			_viewFactory = viewFactory ?? throw new ArgumentNullException(nameof(viewFactory));
			_deviceOrientationService = deviceOrientationService ?? throw new ArgumentNullException(nameof(deviceOrientationService));
		}
		private void InitializeCommands() {
			EasyGameCommand = new CommandAsync(() => StartEasyGame());
			MediumGameCommand = new CommandAsync(() => StartMediumGame());
			HardGameCommand = new CommandAsync(() => StartHardGame());
			ExpertGameCommand = new CommandAsync(() => StartExpertGame());
		}


		//
		// Event Handlers
		//
		private void OnPageAppearing(object sender) {
			// Clearing IsBusy lets the next game command run once the main page is back.
			IsBusy = false;
		}
		private async Task StartExpertGame() {
			await GoToGamePage<ExpertGameViewModel>();
		}
		private async Task StartHardGame() {
			await GoToGamePage<HardGameViewModel>();
		}
		private async Task StartMediumGame() {
			await GoToGamePage<MediumGameViewModel>();
		}
		private async Task StartEasyGame() {
			await GoToGamePage<EasyGameViewModel>();
		}

		private async Task GoToGamePage<T>() where T : ViewModelBase {
			
			// IsBusy is set at once, before any awaited work, so a second tap that arrives during
			// the delay or navigation goes through this check after the flag is already raised.
			if (IsIdle) {

				IsBusy = true;
				// Other view models are told the main page is busy before the game is built.
				MessagingCenter.Instance.Send(this, Messages.MainPageIsBusy);
				await Task.Delay(30);

				var displayOrientation = _deviceOrientationService.GetCurrentOrientation();

				// The orientation is passed in a GameInitializationObject;
				// GameViewModel.Initialized stores it and locks to it again whenever the game page
				// appears.
				var gameViewModel = _viewModelFactory.Create<T>(new GameInitializationObject { DisplayOrientation = displayOrientation });
				_deviceOrientationService.LockOrientation(displayOrientation); // this has to execute after gameViewModel, otherwise a lot of stuff is slow
				Page gamePage;
				// Both portrait variants use the portrait page; any other orientation value uses
				// the landscape page.
				if (displayOrientation == DeviceOrientations.Portrait || displayOrientation == DeviceOrientations.PortraitFlipped)
					gamePage = _viewFactory.Create<GamePortraitPage>();
				else
					gamePage = _viewFactory.Create<GameLandscapePage>();
				
				// The view and the view model are created separately, so the binding must be set
				// before the push.
				gamePage.BindingContext = gameViewModel;
				await _navigationService.PushAsync(gamePage);
			}
		}
	}
}
