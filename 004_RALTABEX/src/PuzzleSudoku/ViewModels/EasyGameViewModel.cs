/*
 * Easy-difficulty game screen: passes every service unchanged to GameViewModel and only fixes the
 * difficulty and the leaderboard key that the base game logic reads.
 */
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Core.Enums;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Core.Xamarin.Ads;
using INavigationService = RALTABEX.Core.MVVM.Xamarin.Navigation.INavigationService;

namespace RALTABEX.PuzzleSudoku.ViewModels
{
    public class EasyGameViewModel : GameViewModel
    {
        public EasyGameViewModel(IViewModelFactory viewModelFactory, 
                                 INavigationService navigationService,
                                 ISavedGamesService savedGamesService,
                                 ILoggerService loggerService,
                                 ILeaderboardService leaderBoardService,
                                 IViewFactory viewFactory,
                                 IResourceReaderService resourceReaderService,
                                 IToast toast,
                                 IAdsService adsService) 
            : base(viewModelFactory, navigationService, savedGamesService, loggerService, leaderBoardService, viewFactory, resourceReaderService, toast, adsService)
        {

        }
        /// <summary>
        /// Overrides the base difficulty so the shared game logic runs at the Easy level.
        /// </summary>
        public override Difficulty Difficulty => Difficulty.Easy;

        /// <summary>
        /// Key for the Easy leaderboard, used by the base class when the game ends.
        /// </summary>
        protected override string LeaderboardCode => "EASY_LEADERBOARD_ID";
    } 
}
