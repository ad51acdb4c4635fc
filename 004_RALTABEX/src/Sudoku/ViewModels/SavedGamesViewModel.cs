/*
 * Lists saved games newest first and lets the user delete one after confirmation or reopen one as
 * a game. At construction the commands are created and the list is loaded once from the
 * saved-games service into an observable collection bound to the view. Opening a game solves its
 * initial grid, wraps the save and solution in a SavedSudokuViewModel, builds a game view model
 * for the save's difficulty and navigates to a new GameView.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.PuzzleSudoku.Views;
using RALTABEX.Sudoku.Core.Services;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Core.Solver;
using RALTABEX.Sudoku.Models;
using RALTABEX.Sudoku.Views;
using Xamarin.Forms;
using INavigationService = RALTABEX.Core.MVVM.Xamarin.Navigation.INavigationService;

namespace RALTABEX.Sudoku.ViewModels
{
    public class SavedGamesViewModel : ViewModelBase
    {
        #region Private properties

        private ObservableCollection<SavedGameModel> _savedGames;
        private readonly ISudokuSolver _sudokuSolver;
        private readonly IViewFactory _viewFactory;
        private readonly INavigationService _navigationService;
        private readonly IGameViewModelFactory _gameViewModelFactory;
        private readonly ISavedGamesService _savedGamesService;
        /// <summary>
        /// Sorted snapshot that the observable collection is filled from; deletions update only
        /// SavedGames.
        /// </summary>
        private List<SavedGameModel> _savedGameModels;
        private IAsyncCommand<SavedGameModel> _onSavedGameClickCommand;
        private IAsyncCommand _goBackCommand;
        private IAsyncCommand<SavedGameModel> _deleteGameCommand;
        private ICommand _pageAppearingCommand;

        #endregion

        #region Public properties

        public ObservableCollection<SavedGameModel> SavedGames
        {
            get => _savedGames;
            set
            {
                // Compares with the current value through the getter; replacing the whole
                // collection notifies once, while Add and Remove on it raise their own collection
                // events.
                if (Equals(SavedGames, value)) return;
                _savedGames = value;
                NotifyPropertyChanged(nameof(SavedGames));
            }
        }

        #endregion

        #region Constructors

        public SavedGamesViewModel(ISavedGamesService savedGamesService,
                                   ISudokuSolver sudokuSolver,
                                   IViewFactory viewFactory,
                                   INavigationService navigationService,
                                   IGameViewModelFactory gameViewModelFactory)
        {
            _savedGamesService = savedGamesService ?? throw new ArgumentNullException(nameof(savedGamesService));
            _sudokuSolver = sudokuSolver ?? throw new ArgumentNullException(nameof(sudokuSolver));
            _viewFactory = viewFactory ?? throw new ArgumentNullException(nameof(viewFactory));
            _navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
            _gameViewModelFactory = gameViewModelFactory ?? throw new ArgumentNullException(nameof(gameViewModelFactory));

            CommandsInitialization();
            // Runs after CommandsInitialization; loading happens only here, so games saved later
            // appear only in a newly constructed instance.
            SavedGamesInitialization();
        }

        #endregion

        #region Command initialization

        private void CommandsInitialization()
        {
            OnSavedGameClickCommand = new AsyncCommand<SavedGameModel>(OnSavedGameClick);
            DeleteGameCommand = new AsyncCommand<SavedGameModel>(OnDeleteGameClick);
            GoBackCommand = new AsyncCommand(GoBack);
        }

        #endregion

        #region Private methods

        private async Task GoBack()
        {
            await _navigationService.PopAsync();
        }

        #endregion

        #region Public properties

        public IAsyncCommand<SavedGameModel> OnSavedGameClickCommand
        {
            get => _onSavedGameClickCommand;
            set
            {
                if (Equals(OnSavedGameClickCommand, value)) return;
                _onSavedGameClickCommand = value;
                NotifyPropertyChanged(nameof(OnSavedGameClickCommand));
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

        public IAsyncCommand<SavedGameModel> DeleteGameCommand
        {
            get => _deleteGameCommand;
            set
            {
                if (Equals(DeleteGameCommand, value)) return;
                _deleteGameCommand = value;
                NotifyPropertyChanged(nameof(DeleteGameCommand));
            }
        }

        public ICommand PageAppearingCommand
        {
            get => _pageAppearingCommand;
            set
            {
                if (Equals(_pageAppearingCommand, value)) return;
                _pageAppearingCommand = value;
                NotifyPropertyChanged(nameof(PageAppearingCommand));
            }
        }

        /// <summary>
        /// Asks for confirmation with a modal alert on the application's main page; answering No
        /// returns without any change.
        /// </summary>
        private async Task OnDeleteGameClick(SavedGameModel savedGameModel)
        {
            var result = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Delete", "Do you want to delete the game?", "Yes", "No");
            if (!result) return;

            // The store is updated first and the bound collection second, so the row disappears
            // only after the saved game has been deleted; a Delete that throws leaves the row in
            // place.
            _savedGamesService.Delete(savedGameModel.SavedGame.Id);
            SavedGames.Remove(savedGameModel);
        }

        #endregion

        #region Private methods

        private void SavedGamesInitialization()
        {
            // Newest LastModified first; OrderByDescending is stable, so saves with equal
            // timestamps keep the order GetAll returned. An empty result leaves an empty list.
            _savedGameModels = _savedGamesService.GetAll().OrderByDescending(x => x.SavedGame.LastModified).ToList();

            // A new collection is assigned before filling, so the view gets one SavedGames change
            // and then one Add event per game.
            SavedGames = new ObservableCollection<SavedGameModel>();

            for (var i = 0; i < _savedGameModels.Count; i++)
            {
                SavedGames.Add(_savedGameModels[i]);
            }
        }

        private async Task OnSavedGameClick(SavedGameModel savedGameModel)
        {
            // IsBusy is inherited and is set before the 10 ms delay, which yields to the UI loop
            // before the synchronous solve below runs.
            IsBusy = true;
            await Task.Delay(10);

            var savedGame = savedGameModel.SavedGame;
            // Solving from InitialGame gives the solution of the original puzzle.
            var sudokuSolution = _sudokuSolver.Solve(savedGame.InitialGame);
            SavedSudokuViewModel game = new SavedSudokuViewModel(savedGame, sudokuSolution, savedGame.Id);

            var gameView = _viewFactory.Create<GameView>();
            // The game view model is chosen by the saved difficulty and wraps the restored game.
            gameView.BindingContext = _gameViewModelFactory.Create(savedGame.Difficulty, game);
            await _navigationService.PushAndRemoveCurrentAsync(gameView);
        }

        #endregion
    }
}
