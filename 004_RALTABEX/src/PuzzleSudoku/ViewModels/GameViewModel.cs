/*
 * Runs one Sudoku game screen. It builds a board and a control panel, wires the panel's number,
 * hint and delete events to the board, and counts play time with a one-second timer. Initialized
 * applies the puzzle and, for a saved game, restores its entries and elapsed time. Appearing
 * resumes the clock unless the game has ended, and disappearing pauses it and saves progress. When
 * the board raises GameFinished, the saved entry is deleted and an ad is shown; a proper finish
 * submits the time and opens the end-game view. Subclasses supply the difficulty and the
 * leaderboard code.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using RALTABEX.Sudoku.Core.Services;
using RALTABEX.Core.MVVM.Commands;
using RALTABEX.Core.MVVM.Xamarin;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Core.Xamarin.Ads;
using RALTABEX.Sudoku.Core.Models;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.PuzzleSudoku.Views;
using RALTABEX.Sudoku.Core.Enums;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.InitializationObjects;
using RALTABEX.Sudoku.ViewModels;
using RALTABEX.Sudoku.Views;
using Xamarin.Essentials;
using SudokuViewModel = RALTABEX.Sudoku.Core.Services.SudokuViewModel;
using INavigationService = RALTABEX.Core.MVVM.Xamarin.Navigation.INavigationService;

namespace RALTABEX.PuzzleSudoku.ViewModels
{
    public abstract class GameViewModel : ViewModelXamarinPageBase
    {
        private readonly IViewModelFactory _viewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly ISavedGamesService _savedGamesService;
        private readonly ILoggerService _loggerService;
        private readonly ILeaderboardService _leaderboardService;
        private readonly IViewFactory _viewFactory;
        private readonly IResourceReaderService _resourceReaderService;
        private readonly IToast _toast;
        private readonly IAdsService _adsService;
        /// <summary>
        /// Decides whether leaving the page shows the "game saved" toast. PauseClicked clears it so
        /// that pushing the pause view saves silently, and OnPageAppearing sets it again.
        /// </summary>
        private bool _showSavedGameInfo = true;
        private ICommand _pauseClickCommand;
        private ICommand _fillGameCommand;
        private IAsyncCommand _goBackCommand;
        private IAsyncCommand _endWithoutScoreSaveCommand;
        private bool _isPause;
        private BoardViewModel _board;
        private Timer _timer;
        private ControlPanelViewModel _controlPanel;
        /// <summary>
        /// Once set by GameFinished or SaveWithoutScoreSaveAsync, the page stops restarting the
        /// timer on appearing and stops saving on disappearing. Nothing in this class sets it back
        /// to false.
        /// </summary>
        private bool _isGameFinished;
        private TimeSpan _time = new TimeSpan();

        public abstract Difficulty Difficulty { get; }

        /// <summary>
        /// Looks up localized text keyed by the enum member's name; for example, Difficulty.Hard
        /// reads the resource "Hard".
        /// </summary>
        public string DifficultyName => _resourceReaderService.Get(Difficulty.ToString());

        public ICommand PauseClickCommand
        {
            get => _pauseClickCommand;
            private set
            {
                // Reassigning the same command instance raises no change notification. The other
                // command setters below follow the same pattern.
                if (Equals(_pauseClickCommand, value))
                {
                    return;
                }

                _pauseClickCommand = value;
                NotifyPropertyChanged(nameof(PauseClickCommand));
            }
        }

        public ICommand FillGameCommand
        {
            get => _fillGameCommand;
            private set
            {
                if (Equals(_fillGameCommand, value))
                {
                    return;
                }

                _fillGameCommand = value;
                NotifyPropertyChanged(nameof(FillGameCommand));
            }
        }

        public IAsyncCommand GoBackCommand
        {
            get => _goBackCommand;
            private set
            {
                if (Equals(_goBackCommand, value))
                {
                    return;
                }

                _goBackCommand = value;
                NotifyPropertyChanged(nameof(GoBackCommand));
            }
        }

        public IAsyncCommand EndWithoutScoreSaveCommand
        {
            get => _endWithoutScoreSaveCommand;
            private set
            {
                if (Equals(_endWithoutScoreSaveCommand, value))
                {
                    return;
                }

                _endWithoutScoreSaveCommand = value;
                NotifyPropertyChanged(nameof(EndWithoutScoreSaveCommand));
            }
        }

        
        public GameViewModel(
            IViewModelFactory viewModelFactory,
            INavigationService navigationService,
            ISavedGamesService savedGamesService,
            ILoggerService loggerService,
            ILeaderboardService leaderboardService,
            IViewFactory viewFactory,
            IResourceReaderService resourceReaderService,
            IToast toast,
            IAdsService adsService)
        {
            _navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
            _savedGamesService = savedGamesService ?? throw new ArgumentNullException(nameof(savedGamesService));
            _loggerService = loggerService ?? throw new ArgumentNullException(nameof(loggerService));
            _leaderboardService = leaderboardService ?? throw new ArgumentNullException(nameof(leaderboardService));
            _viewModelFactory = viewModelFactory ?? throw new ArgumentNullException(nameof(viewModelFactory));
            _viewFactory = viewFactory ?? throw new ArgumentNullException(nameof(viewFactory));
            _resourceReaderService = resourceReaderService ?? throw new ArgumentNullException(nameof(resourceReaderService));
            _toast = toast ?? throw new ArgumentNullException(nameof(toast));
            _adsService = adsService ?? throw new ArgumentNullException(nameof(adsService));

            _loggerService.Debug("GameViewModel constructor start");
            // Board must be assigned before ControlPanel, because the ControlPanel setter calls
            // Board.SetMultiselectObject. While the panel is still null, the event wiring in the
            // Board setter is skipped; it happens when ControlPanel is assigned.
            Board = viewModelFactory.Create<BoardViewModel>();
            ControlPanel = viewModelFactory.Create<ControlPanelViewModel>();
            // The timer is created disabled and only begins counting when the page appears.
            InitializeTimer();
            InitializeCommands();
            // Keeps the device display awake while a game view model exists.
            if (!DeviceDisplay.KeepScreenOn)
            {
                DeviceDisplay.KeepScreenOn = true;
            }

            _loggerService.Debug("GameViewModel constructor completed");
        }

        protected abstract string LeaderboardCode { get; }

        private void InitializeCommands()
        {
            PauseClickCommand = new CommandAsync(PauseClicked);
            FillGameCommand = new Command(FillGame);
            EndWithoutScoreSaveCommand = new AsyncCommand(SaveWithoutScoreSaveAsync);
            GoBackCommand = new AsyncCommand(async () => await _navigationService.PopAsync());
        }

        private void InitializeTimer()
        {
            // Fires every 1000 ms, and each tick adds exactly one second to TotalTime, so the live
            // clock advances in whole seconds. A System.Timers.Timer raises Elapsed on a
            // thread-pool thread, so the TotalTime change notification comes from that thread.
            _timer = new Timer(1000);
            _timer.Elapsed += TimerElapsed;
            _timer.Enabled = false;
        }

        public override void Initialized(object parameter)
        {
            _loggerService.Debug("GameViewModel Initialized start");
            // A puzzle parameter sets the board and shares its cells with the control panel. The
            // two type checks are independent, so one parameter can satisfy both.
            if (parameter is SudokuViewModel sudoku)
            {
                Board.Sudoku = sudoku;
                ControlPanel.Cells = Board.Cells;
            }

            if (parameter is SavedSudokuViewModel savedGame)
            {
                // Adds the stored time to the current total; for example, 90000 ms on a fresh
                // model gives 00:01:30. Sending the occurrence events afterwards lets the panel's
                // per-number counts match the restored board.
                TotalTime = TotalTime.Add(TimeSpan.FromMilliseconds(savedGame.TimeInMillis));
                Board.FillCurrentState(savedGame.CurrentGame);
                ControlPanel.SendOccurancesEvents();
            }

            _loggerService.Debug("GameViewModel Initialized completed");
        }

        private void TimerElapsed(object sender,ElapsedEventArgs e)
        {
            TotalTime = TotalTime.Add(TimeSpan.FromSeconds(1));
        }

        private async Task PauseClicked()
        {
            // Toggling from playing pauses the timer before the pause view is pushed. Clearing the
            // flag stops the save that follows the page disappearing from showing a toast.
            IsPause = !IsPause;
            _showSavedGameInfo = false;
            var view = _viewFactory.Create<PauseView>();
            view.BindingContext = _viewModelFactory.Create<PauseViewModel>();
            await _navigationService.PushAsync(view);
        }

        public bool IsPause
        {
            get => _isPause;
            set
            {
                if (_isPause == value)
                {
                    return;
                }

                // IsPlaying is derived, so it is notified alongside the change. The timer runs
                // exactly when the game is not paused.
                if (Set(ref _isPause, value))
                {
                    NotifyPropertyChanged(nameof(IsPlaying));
                    _timer.Enabled = !value;
                }

                NotifyPropertyChanged(nameof(IsPause));
            }
        }

        public bool IsPlaying => !IsPause;

        public BoardViewModel Board
        {
            get => _board;
            set
            {
                if (!Equals(_board, value))
                {
                    // Both helpers take the handlers from the Board property and use the board
                    // argument only for the null check. For that reason, removal must run while
                    // the old board is still assigned, and addition only after the new one is
                    // stored.
                    RemoveControlPanelEvents(_controlPanel, Board);
                    _board = value;
                    AddControlPanelEvents(_controlPanel, Board);
                    NotifyPropertyChanged(nameof(Board));
                    if (value != null)
                    {
                        value.GameFinished += GameFinished;
                    }
                }
            }
        }

        private async Task SaveWithoutScoreSaveAsync()
        {
            // Marking the game finished before navigating stops OnPageDisappearing from saving it.
            // The end view then receives whatever time has accumulated so far.
            IsPause = true;
            _isGameFinished = true;
            await GoToEndGameViewAsync();
        }

        private void FillGame()
        {
            Board.FillAllExceptFirst();
        }

        private async Task GoToEndGameViewAsync()
        {
            // Carries the elapsed time and this difficulty's leaderboard code into the
            // EndGameViewModel created for the end-game page.
            var endGameInitializationObject = new EndGameInitializationObject
            {
                Time = TotalTime,
                LeaderboardCode = LeaderboardCode
            };
            var endGameView = _viewFactory.Create<EndGameView>();
            endGameView.BindingContext = _viewModelFactory.Create<EndGameViewModel>(endGameInitializationObject);
            await _navigationService.PushAndRemoveCurrentAsync(endGameView);
        }

        /// <summary>
        /// Runs as an async void event handler, so its awaited work continues after the board's
        /// event call has returned. It pauses, marks the game finished and deletes the saved entry
        /// by puzzle id before anything else.
        /// </summary>
        private async void GameFinished(object sender, PuzzleSudoku.Core.CustomEventArgs.EndGameEventArgs e)
        {
            IsPause = true;
            _isGameFinished = true;
            _savedGamesService.Delete(Board.Sudoku.Id);
            _adsService.ShowAndLoadInterstitialAd();
            if (e.IsGameFinishedProperly)
            {
                // Submission happens only when connected, and any exception from it is swallowed,
                // so navigation to the end view still happens. The score is whole milliseconds;
                // for example, 12:34 elapsed becomes 754000.
                if (await _leaderboardService.IsConnectedAsync())
                {
                    try
                    {
                        await _leaderboardService.SubmitScoreToLeaderboard(LeaderboardCode,Convert.ToInt64(TotalTime.TotalMilliseconds));

                    }
                    catch
                    {
                        // if not connected than do not post results. this works just in case
                    }
                }
                await GoToEndGameViewAsync();
            }
            else
            {
                // On an improper finish the page stays open: number input is disabled and the
                // board validates its cells instead of navigating away.
                ControlPanel.IsEnabled = false;
                Board.CellsValidation();
            }
        }

        public ControlPanelViewModel ControlPanel
        {
            get => _controlPanel;
            set
            {
                if (!Equals(_controlPanel, value))
                {
                    // Uses the same remove, assign, add order as the Board setter. The multiselect
                    // handoff needs both a non-null Board and a non-null new panel, because it
                    // reads _controlPanel.MultiselectObject.
                    RemoveControlPanelEvents(_controlPanel, Board);
                    _controlPanel = value;
                    AddControlPanelEvents(_controlPanel, Board);
                    Board.SetMultiselectObject(_controlPanel.MultiselectObject);
                    NotifyPropertyChanged(nameof(ControlPanel));
                }
            }
        }

        private void AddControlPanelEvents(ControlPanelViewModel controlPanel, BoardViewModel board)
        {
            if (controlPanel != null && board != null)
            {
                controlPanel.NumberClick += Board.NumberInserted;
                controlPanel.HintClick += Board.HintClicked;
                controlPanel.DeleteClick += Board.DeleteClicked;
            }
        }

        private void RemoveControlPanelEvents(ControlPanelViewModel controlPanel, BoardViewModel board)
        {
            if (controlPanel != null && board != null)
            {
                controlPanel.NumberClick -= Board.NumberInserted;
                controlPanel.HintClick -= Board.HintClicked;
                controlPanel.DeleteClick -= Board.DeleteClicked;
            }

        }

        public TimeSpan TotalTime
        {
            get => _time;
            set
            {
                // An unchanged value raises no notification, so only the timer ticks and restores
                // publish updates.
                if (value.Equals(_time))
                {
                    return;
                }

                _time = value;
                NotifyPropertyChanged(nameof(TotalTime));
            }
        }

        protected override void OnPageDisappearing()
        {
            base.OnPageDisappearing();
            // Pausing stops the clock whenever the page leaves the screen, including when the
            // pause view is pushed on top. An unfinished game is then saved and, unless the pause
            // path cleared the flag, a toast confirms it.
            IsPause = true;
            if (!_isGameFinished)
            {
                var savedGame = CreatePersistentGame();
                _savedGamesService.Save(savedGame);
                ShowSavedGamePopup();
            }
        }

        private void ShowSavedGamePopup()
        {
            if (_showSavedGameInfo)
            {
                var message = _resourceReaderService.Get("GameSaved");
                _toast.Show(message);
            }
        }

        protected override void OnPageAppearing()
        {
            base.OnPageAppearing();
            if (!_isGameFinished)
            {
                // On first appearance _isPause is already false, so the IsPause setter returns
                // early without enabling the timer. The explicit Start is what starts counting in
                // that case.
                _showSavedGameInfo = true;
                IsPause = false;
                _timer.Start();
            }

            // Runs on every appearance, including after the game has finished.
            _adsService.LoadInterstitialAdIfNeeded();
        }

        /// <summary>
        /// TimeInMillis uses the same millisecond unit that Initialized adds back when restoring.
        /// The Id is the puzzle's own id, the same key GameFinished passes to Delete. LastModified
        /// stores UTC ticks.
        /// </summary>
        private SavedGame CreatePersistentGame()
        {
            return new SavedGame
            {
                InitialGame = Board.Sudoku.Initial,
                CurrentGame = Board.GetPersistentModel().ToString(),
                Difficulty = Difficulty,
                TimeInMillis = Convert.ToInt64(TotalTime.TotalMilliseconds),
                LastModified = DateTime.UtcNow.Ticks,
                Id = Board.Sudoku.Id
            };
        }
    }
}
