/*
 * Medium-difficulty game view model. All nine services pass straight to the GameViewModel base,
 * and the class only overrides the difficulty and the leaderboard code.
 */
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Core.Xamarin.Ads;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Core.Enums;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using INavigationService = RALTABEX.Core.MVVM.Xamarin.Navigation.INavigationService;

namespace RALTABEX.PuzzleSudoku.ViewModels
{
    public class MediumGameViewModel : GameViewModel
    {
        public MediumGameViewModel(
            IViewModelFactory viewModelFactory,
            INavigationService navigationService,
            ISavedGamesService savedGamesService,
            ILoggerService loggerService,
            ILeaderboardService leaderBoardService,
            IViewFactory viewFactory,
            IResourceReaderService resourceReaderService,
            IToast toast,
            IAdsService adsService) : base(viewModelFactory, navigationService, savedGamesService, loggerService,
                leaderBoardService, viewFactory, resourceReaderService, toast, adsService)
        {
        }

        /// <summary>
        /// Fixed for this subclass: always Difficulty.Medium, whatever the constructor receives.
        /// </summary>
        public override Difficulty Difficulty => Difficulty.Medium;

        /// <summary>
        /// Constant leaderboard identifier tied to this difficulty.
        /// </summary>
        protected override string LeaderboardCode => "YOUR_MEDIUM_LEADERBOARD_ID";
    }
}
