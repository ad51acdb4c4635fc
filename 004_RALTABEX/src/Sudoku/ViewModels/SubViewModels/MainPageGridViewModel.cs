/*
 * Backs the main page's game-start buttons. Each difficulty command marks MainViewModel busy, asks
 * the sudoku provider for a puzzle of that difficulty, wraps it in a game view model and pushes a
 * new GameView, while the continue command pushes the saved-games page with a SavedGamesViewModel
 * from the factory. All five commands share one CanExecute flag that is cleared during navigation.
 * IsGameSaved is refreshed from the saved-games service whenever MainViewModel publishes the
 * page-appearing message.
 */
using System;
using System.Windows.Input;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Core.MVVM.Xamarin.Messages;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.PuzzleSudoku.Views;
using RALTABEX.Sudoku.Core.Enums;
using RALTABEX.Sudoku.Core.Services;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Views;
using Xamarin.Forms;
using INavigationService = RALTABEX.Core.MVVM.Xamarin.Navigation.INavigationService;

namespace RALTABEX.Sudoku.ViewModels.SubViewModels
{
    public class MainPageGridViewModel : ViewModelBase
    {
        #region Private properties

        private readonly IViewFactory _viewFactory;
        private readonly IViewModelFactory _viewModelFactory;
        private readonly ISudokuProvider _sudokuProvider;
        private readonly INavigationService _navigationService;
        private readonly ISavedGamesService _savedGamesService;
        private readonly IGameViewModelFactory _gameViewModelFactory;

        private ICommand _easyGameCommand;
        private ICommand _mediumGameCommand;
        private ICommand _hardGameCommand;
        private ICommand _expertGameCommand;
        private ICommand _continueGameCommand;
        /// <summary>
        /// Must be assigned before any command runs, because SetIsBusy calls SetIsBusy on it.
        /// </summary>
        private MainViewModel _mainViewModel;
        private bool _isGameSaved;
        /// <summary>
        /// Starts true, so every command is enabled from construction; shared by all five commands.
        /// </summary>
        private bool _canExecute = true;

        #endregion

        #region Constructors

        /// <summary>
        /// All six services are required; a null one throws ArgumentNullException before any
        /// command or subscription exists.
        /// </summary>
        public MainPageGridViewModel(IViewFactory viewFactory, 
                                     IViewModelFactory viewModelFactory,
                                     ISudokuProvider sudokuProvider, 
                                     INavigationService navigationService, 
                                     ISavedGamesService savedGamesService, 
                                     IGameViewModelFactory gameViewModelFactory)
        {
            _viewFactory = viewFactory ?? throw new ArgumentNullException(nameof(viewFactory));
            _viewModelFactory = viewModelFactory ?? throw new ArgumentNullException(nameof(viewModelFactory));
            _sudokuProvider = sudokuProvider ?? throw new ArgumentNullException(nameof(sudokuProvider));
            _navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
            _savedGamesService = savedGamesService ?? throw new ArgumentNullException(nameof(savedGamesService));
            _gameViewModelFactory = gameViewModelFactory ?? throw new ArgumentNullException(nameof(gameViewModelFactory));

            // Commands are created before the subscription, and ChangeCanExecuteRefresh casts them
            // to Command, so they must exist before CanExecute first changes.
            InitializeCommands();
            // Until MainViewModel publishes its first page-appearing message, IsGameSaved keeps
            // its default of false.
            MessagingCenter.Instance.Subscribe<MainViewModel>(this, GlobalMessages.PageAppearingEvent, OnPageAppearing);
        }

        #endregion

        #region Public properties

        public ICommand EasyGameCommand
        {
            get => _easyGameCommand;
            private set
            {
                if (Equals(_easyGameCommand, value)) return;
                _easyGameCommand = value;
                NotifyPropertyChanged(nameof(EasyGameCommand));
            }
        }

        public ICommand MediumGameCommand
        {
            get => _mediumGameCommand;
            private set
            {
                if (Equals(_mediumGameCommand, value)) return;
                _mediumGameCommand = value;
                NotifyPropertyChanged(nameof(MediumGameCommand));
            }
        }

        public ICommand HardGameCommand
        {
            get => _hardGameCommand;
            private set
            {
                if (Equals(_hardGameCommand, value)) return;
                _hardGameCommand = value;
                NotifyPropertyChanged(nameof(HardGameCommand));
            }
        }

        public ICommand ExpertGameCommand
        {
            get => _expertGameCommand;
            private set
            {
                if (Equals(_expertGameCommand, value)) return;
                _expertGameCommand = value;
                NotifyPropertyChanged(nameof(ExpertGameCommand));
            }
        }

        public ICommand ContinueGameCommand
        {
            get => _continueGameCommand;
            private set
            {
                if (Equals(_continueGameCommand, value)) return;
                _continueGameCommand = value;
                NotifyPropertyChanged(nameof(ContinueGameCommand));
            }
        }

        public MainViewModel MainViewModel
        {
            get => _mainViewModel;
            set
            {
                if (Equals(_mainViewModel, value)) return;
                _mainViewModel = value;
                NotifyPropertyChanged(nameof(MainViewModel));
            }
        }

        #endregion

        #region Event handling

        private void OnPageAppearing(MainViewModel sender)
        {
            // Asks the service on every appearance, so a game saved or deleted on another page
            // shows up when the main page returns.
            IsGameSaved = _savedGamesService.IsAnyGameSaved();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Private flag read by each command's can-execute delegate; the setter raises change
        /// events only on a real change.
        /// </summary>
        private bool CanExecute
        {
            get => _canExecute;
            set
            {
                if (_canExecute != value)
                {
                    _canExecute = value;
                    NotifyPropertyChanged(nameof(CanExecute));
                    // Bound buttons re-query the delegate when ChangeCanExecute raises
                    // CanExecuteChanged; without this call their enabled state would not follow
                    // the flag.
                    ChangeCanExecuteRefresh();
                }
            }
        }

        public bool IsGameSaved
        {
            get => _isGameSaved;
            set
            {
                if (_isGameSaved == value) return;
                _isGameSaved = value;
                Set(ref _isGameSaved, value, nameof(IsGameSaved));
                NotifyPropertyChanged(nameof(IsGameSaved));
            }
        }

        private void InitializeCommands()
        {
            // Command runs the async lambda without awaiting it, so Execute returns at the first
            // await, and a second tap is refused only once CanExecute becomes false.
            EasyGameCommand = new Command(async () => await OnEasyGame(), 
                                          () => CanExecute);
            MediumGameCommand = new Command(async () => await OnMediumGame(), 
                                            () => CanExecute);
            HardGameCommand = new Command(async () => await OnHardGame(), 
                                          () => CanExecute);
            ExpertGameCommand = new Command(async () => await OnExpertGame(), 
                                            () => CanExecute);
            ContinueGameCommand = new Command(async () => await OnContinueGame(), 
                                              () => CanExecute);
        }

        /// <summary>
        /// The casts hold because InitializeCommands assigns Command instances to all five
        /// properties.
        /// </summary>
        private void ChangeCanExecuteRefresh()
        {
            ((Command) EasyGameCommand).ChangeCanExecute();
            ((Command) MediumGameCommand).ChangeCanExecute();
            ((Command) HardGameCommand).ChangeCanExecute();
            ((Command) ExpertGameCommand).ChangeCanExecute();
            ((Command) ContinueGameCommand).ChangeCanExecute();
        }

        private async System.Threading.Tasks.Task OnExpertGame()
        {
            await SetIsBusy();

            // The puzzle is fetched and the view model built before GoToGamePage clears
            // CanExecute, so the 10 ms busy delay and this work run while the commands are still
            // enabled.
            await GoToGamePage(_gameViewModelFactory.Create(Difficulty.Expert, _sudokuProvider.GetExpert()));
        }

        private async System.Threading.Tasks.Task OnHardGame()
        {
            await SetIsBusy();

            await GoToGamePage(_gameViewModelFactory.Create(Difficulty.Hard, _sudokuProvider.GetHard()));
        }

        private async System.Threading.Tasks.Task OnMediumGame()
        {
            await SetIsBusy();

            await GoToGamePage(_gameViewModelFactory.Create(Difficulty.Medium, _sudokuProvider.GetMedium()));
        }

        private async System.Threading.Tasks.Task OnEasyGame()
        {
            await SetIsBusy();

            await GoToGamePage(_gameViewModelFactory.Create(Difficulty.Easy, _sudokuProvider.GetEasy()));
        }

        private async System.Threading.Tasks.Task GoToGamePage(GameViewModel viewModel)
        {
            // Cleared before the push so repeated taps during navigation are refused, and restored
            // after PushAsync completes so the buttons work again when the user comes back.
            CanExecute = false;
            var gameView = _viewFactory.Create<GameView>();
            gameView.BindingContext = viewModel;
            await _navigationService.PushAsync(gameView);
            CanExecute = true;
        }

        private async System.Threading.Tasks.Task OnContinueGame()
        {
            await SetIsBusy();

            CanExecute = false;
            var savedGames = _viewFactory.Create<SavedGamesView>();
            // The view model comes from the factory on each tap; SavedGamesViewModel loads its
            // list in its constructor, so a newly created one shows the current saves.
            savedGames.BindingContext = _viewModelFactory.Create<SavedGamesViewModel>();
            await _navigationService.PushAsync(savedGames);
            CanExecute = true;
        }

        private async System.Threading.Tasks.Task SetIsBusy()
        {
            MainViewModel.SetIsBusy(true);
            // Yields for 10 ms after setting busy, letting the UI loop run before the caller
            // continues with puzzle creation and navigation.
            await System.Threading.Tasks.Task.Delay(10);
        }

        #endregion
    }
}
