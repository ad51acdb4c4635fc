/*
 * Runs one word-search game and is the base for the per-difficulty game view models, which supply
 * the board size, word count, difficulty and leaderboard code. The constructor fetches a word
 * list, keeps the screen on, builds the top line, board, title and word list child view models,
 * and creates a one-second timer. IsPause links page lifetime to the timer: appearing unpauses it
 * and locks the orientation stored by Initialized, while disappearing pauses it and unlocks. When
 * the board reports a selected word, it is marked found; once every word is found, the elapsed
 * time goes to the leaderboard and the end-game page replaces this one.
 */
using Plugin.DeviceOrientation.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using AsyncAwaitBestPractices;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Core.MVVM.Xamarin.Navigation;
using RALTABEX.Core.MVVM.Xamarin;
using RALTABEX.Core.MVVM.Xamarin.Messages;
using RALTABEX.Xamarin.WordSearch.Configurations;
using RALTABEX.Xamarin.WordSearch.Enums;
using RALTABEX.Xamarin.WordSearch.InitializationObjects;
using RALTABEX.Xamarin.WordSearch.Services;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using Timer = System.Timers.Timer;
using RALTABEX.Xamarin.WordSearch.Views;

namespace RALTABEX.Xamarin.WordSearch.ViewModels {

	internal abstract class GameViewModel : ViewModelXamarinPageBase {

		//
		// Private fields
		//
		private WordListGridViewModel _wordListGridViewModel;
		private GameViewTitleViewModel _gameViewTitleViewModel;
		private BoardGridViewModel _boardGridViewModel;
		private BoardTopLineViewModel _boardTopLineViewModel;
		private readonly IGameProviderService _gameProviderService;
		private readonly IWordsProviderService _wordsProviderService;
		private readonly INavigationService _navigationService;
		private readonly IViewFactory _viewFactory;
		private readonly IViewModelFactory _viewModelFactory;
		private readonly ILeaderboardService _leaderboardService;
		private readonly IDeviceOrientationService _deviceOrientationService;
		/// <summary>
		/// The current word list; it is replaced whenever a board cannot be generated, so the word
		/// list grid gets the list the board was actually built from.
		/// </summary>
		private List<string> _words;
		private Timer _timer;
		/// <summary>
		/// Holds the orientation passed to Initialized; OnPageAppearing locks the device to it.
		/// </summary>
		private DeviceOrientations _displayOrientation;


		//
		// Public functions
		//
		public WordListGridViewModel WordListGridViewModel { 
			get => _wordListGridViewModel;
			set {
				if (Equals(_wordListGridViewModel, value)) return;
				_wordListGridViewModel = value;
				NotifyPropertyChanged(nameof(WordListGridViewModel));
			}
		}
		public GameViewTitleViewModel GameViewTitleViewModel {
			get => _gameViewTitleViewModel;
			set {
				if (Equals(_gameViewTitleViewModel, value)) return;
				_gameViewTitleViewModel = value;
				NotifyPropertyChanged(nameof(GameViewTitleViewModel));
			}
		}
		public BoardGridViewModel BoardGridViewModel {
			get => _boardGridViewModel;
			set {
				if (Equals(_boardGridViewModel, value)) return;
				_boardGridViewModel = value;
				NotifyPropertyChanged(nameof(BoardGridViewModel));
			}
		}
		public BoardTopLineViewModel BoardTopLineViewModel {
			get => _boardTopLineViewModel;
			set {
				if (Equals(_boardTopLineViewModel, value)) return;
				_boardTopLineViewModel = value;
				NotifyPropertyChanged(nameof(BoardTopLineViewModel));
			}
		}
		/// <summary>
		/// Derived classes supply these values, and the base constructor reads them, so they must
		/// not depend on anything set in a derived constructor.
		/// </summary>
		protected abstract string LeaderboardCode { get; }
		public abstract Difficulty Difficulty { get; }
		protected abstract int NumberOfWords { get; }
		protected abstract int XSize { get; }
		protected abstract int YSize { get; }


		//
		// Constructors
		// 
		public GameViewModel(IViewModelFactory viewModelFactory,
							 IViewFactory viewFactory,
							 IGameProviderService gameProviderService,
							 IWordsProviderService wordsProviderService,
							 INavigationService navigationService,
							 ILeaderboardService leaderboardService,
							 IDeviceOrientationService deviceOrientationService) {

			_viewModelFactory = viewModelFactory ?? throw new ArgumentNullException(nameof(viewModelFactory));
			_viewFactory = viewFactory ?? throw new ArgumentNullException(nameof(viewFactory));
			_gameProviderService = gameProviderService ?? throw new ArgumentNullException(nameof(gameProviderService));
			_wordsProviderService = wordsProviderService ?? throw new ArgumentNullException(nameof(wordsProviderService));
			_navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
			_leaderboardService = leaderboardService ?? throw new ArgumentNullException(nameof(leaderboardService));
			_deviceOrientationService = deviceOrientationService ?? throw new ArgumentNullException(nameof(deviceOrientationService));

			// Words are fetched before the child view models because CreateGameArray and the word
			// list grid both read _words.
			_words = _wordsProviderService.GetAllWords(NumberOfWords, GetMaxWordSize());

			if (!DeviceDisplay.KeepScreenOn)
				DeviceDisplay.KeepScreenOn = true;

			// An exception thrown while building the child view models or the timer is caught and
			// discarded here, so construction still completes.
			try {
				InitializeViewModels();
				InitializeTimer();
			} catch (Exception) { }
		}


		//
		// Initialization
		//
		private void InitializeViewModels() {

			BoardTopLineViewModel = _viewModelFactory.Create<BoardTopLineViewModel>();

			var gameArray = CreateGameArray();

			// The top line view model is created first so the board grid can be handed a reference
			// to it.
			BoardGridViewModel = _viewModelFactory.Create<BoardGridViewModel>(gameArray);
			BoardGridViewModel.WordSelected += BoardGridViewModelWordSelected;
			BoardGridViewModel.BoardTopLineViewModel = BoardTopLineViewModel;

			// Sets the total the top line shows; NumberOfSelectedWords is counted against it as
			// words are found.
			BoardTopLineViewModel.NumberOfAllWords = _words.Count;
			GameViewTitleViewModel = _viewModelFactory.Create<GameViewTitleViewModel>();
			GameViewTitleViewModel.Difficulty = Difficulty;
			WordListGridViewModel = _viewModelFactory.Create<WordListGridViewModel>(_words);
		}
		private char[,] CreateGameArray() {

			char[,] gameArray = null;
			while (gameArray is null) {
				// The larger dimension becomes the width. For example, XSize 8 and YSize 12 give
				// 12 and 8, so portrait calls Generate(8, 12) and landscape calls Generate(12, 8).
				int xSize = Math.Max(XSize, YSize);
				int ySize = Math.Min(XSize, YSize);

				if (DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Portrait)
					gameArray = _gameProviderService.Generate(ySize, xSize, _words);
				else
					gameArray = _gameProviderService.Generate(xSize, ySize, _words);

				// A null board means these words could not be placed, so a fresh list is fetched
				// and the loop tries again until generation succeeds.
				if (gameArray is null)
					_words = _wordsProviderService.GetAllWords(NumberOfWords, GetMaxWordSize());
			}

			return gameArray;
		}
		/// <summary>
		/// Limits words to the shorter board side, e.g. 8 on a 12 by 8 board, so each word fits in
		/// either orientation; derived classes may override it.
		/// </summary>
		protected virtual int GetMaxWordSize() 
			=> Math.Min(XSize, YSize);


		//
		// Override functions
		// 
		protected override void OnPageAppearing() {

			base.OnPageAppearing();

			// Unpausing here starts the timer each time the game page is shown.
			IsPause = false;
			MessagingCenter.Instance.Send(this, GlobalMessages.PageAppearingEvent);
			_deviceOrientationService.LockOrientation(_displayOrientation);
		}
		protected override void OnScreenOrientationChanged() {

			base.OnScreenOrientationChanged();
			// GameViewTitleViewModel listens for this message to refresh its orientation-dependent
			// property.
			MessagingCenter.Instance.Send(this, Messages.GamePage_OrientationChanged);
		}
		protected override void OnPageDisappearing() {

			base.OnPageDisappearing();
			IsPause = true;
			_deviceOrientationService.UnlockOrientation();
		}
		public override void Initialized(object parameter) {

			// Any other parameter type leaves the stored orientation unchanged.
			if (parameter is GameInitializationObject param)
				_displayOrientation = param.DisplayOrientation;
		}


		//
		// Timer
		//
		private TimeSpan _totalTime = new TimeSpan();

		public TimeSpan TotalTime {
			get => _totalTime;
			set {
				if (TimeSpan.Equals(_totalTime, value)) return;
				// The title view model receives each new value so the header shows the elapsed
				// time.
				if (Set(ref _totalTime, value)) 
					GameViewTitleViewModel.TotalTime = value;
				NotifyPropertyChanged(); 
			}
		}

		private void InitializeTimer() {
			// The timer is only created here; it starts and stops when IsPause sets Enabled, and
			// _isPause starts true, so it stays off until the page appears.
			_timer = new Timer(1000);
			_timer.Elapsed += TimerElapsed;
		}
		private void TimerElapsed(object sender, System.Timers.ElapsedEventArgs e) {
			// Adds one second per tick, so the total counts ticks while unpaused rather than
			// wall-clock time.
			TotalTime = TotalTime.Add(TimeSpan.FromSeconds(1));
		}


		//
		// Pause
		//
		private bool _isPause = true;

		public bool IsPause {
			get => _isPause;
			set {
				if (_isPause == value) return;
				// The timer runs exactly when the game is not paused.
				if (Set(ref _isPause, value))
					_timer.Enabled = !value;
				NotifyPropertyChanged();
			}
		}


		//
		// Event Handlers
		//
		private void BoardGridViewModelWordSelected(object sender, Xamarin.WordSearch.CustomEventArgs.WordSelectedEventArgs e) {
			// Starts the async handler from the synchronous event without awaiting it, and writes
			// any exception to the console.
			BoardGridWordSelected(e).SafeFireAndForget(ex => Console.WriteLine(ex));
		}
		private async Task BoardGridWordSelected(Xamarin.WordSearch.CustomEventArgs.WordSelectedEventArgs e) {
			// Mark word as selected
			if (WordListGridViewModel.IsWordUnselected(e.Word)) {
				BoardGridViewModel.HighlightWord(e.BoardLine);
				BoardTopLineViewModel.NumberOfSelectedWords++;
				WordListGridViewModel.WordSelected(e.Word);
			}
			// Go to the last page if player wins
			if (WordListGridViewModel.AreAllWordsSelected()) {

				// Submit score to leaderboard
				if (await _leaderboardService.IsConnectedAsync()) {
					// The score is in whole milliseconds, e.g. 2 min 5 s gives 125000. A failed
					// submission is ignored, so the game still moves on to the end page.
					try { await _leaderboardService.SubmitScoreToLeaderboard(LeaderboardCode, Convert.ToInt64(TotalTime.TotalMilliseconds)); }
					catch (Exception) { }
				}

				var navigationParameter = new EndGameInitializationObject {
					LeaderboardCode = LeaderboardCode,
					Time = TotalTime,
				};

				// Go to end game page
				var endGamePage = _viewFactory.Create<EndGamePage>();			
				var endGameViewModel = _viewModelFactory.Create<EndGameViewModel>();
				endGameViewModel.Initialized(navigationParameter);
				endGamePage.BindingContext = endGameViewModel;
				// Replaces the game page instead of stacking on it, so going back from the end
				// page does not return to the finished game.
				await _navigationService.PushAndRemoveCurrentAsync(endGamePage);
			}
		}
	}
}
