/*
 * Configures the hard game: an 11 by 11 grid with 15 words, the hard leaderboard code and a
 * maximum word size of 8. Every injected service is passed unchanged to GameViewModel.
 */
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Core.MVVM.Xamarin.Navigation;
using RALTABEX.Xamarin.WordSearch.Configurations;
using RALTABEX.Xamarin.WordSearch.Enums;
using RALTABEX.Xamarin.WordSearch.Services;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using RALTABEX.Xamarin.WordSearch.ViewModels.GameViewModels;

namespace RALTABEX.Xamarin.WordSearch.ViewModels.GameViewModels
{
    internal class HardGameViewModel : GameViewModel
    {
        public override Difficulty Difficulty => Difficulty.Hard;

        protected override int XSize => 11;
        protected override int YSize => 11;
        protected override int NumberOfWords => 15;

        protected override string LeaderboardCode => Constants.HardLeaderboard;

        public HardGameViewModel(IViewModelFactory viewModelFactory, IViewFactory viewFactory, IGameProviderService gameProviderService, IWordsProviderService wordsProviderService, INavigationService navigationService, ILeaderboardService leaderboardService, IDeviceOrientationService deviceOrientationService) : base(viewModelFactory, viewFactory, gameProviderService, wordsProviderService, navigationService, leaderboardService, deviceOrientationService)
        {
        }

        /// <summary>
        /// 8 is below the 11-cell sides, and GameProviderService needs each word to fit the side it
        /// runs along. An 8-letter word has 11 - 8 + 1 = 4 start positions per row or column.
        /// </summary>
        protected override int GetMaxWordSize()
        {
            return 8;
        }
    }
}
