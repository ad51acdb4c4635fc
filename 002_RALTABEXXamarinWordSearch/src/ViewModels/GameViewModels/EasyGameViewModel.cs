/*
 * Configures the easy game: a 7 by 7 grid with 9 words, the easy leaderboard code and a maximum
 * word size of 4. Every injected service is passed unchanged to GameViewModel.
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
    internal class EasyGameViewModel : GameViewModel
    {
        public override Difficulty Difficulty => Difficulty.Easy;

        protected override int XSize => 7;
        protected override int YSize => 7;
        protected override int NumberOfWords => 9;

        protected override string LeaderboardCode => Constants.EasyLeaderboard;

        public EasyGameViewModel(IViewModelFactory viewModelFactory, IViewFactory viewFactory, IGameProviderService gameProviderService, IWordsProviderService wordsProviderService, INavigationService navigationService, ILeaderboardService leaderboardService, IDeviceOrientationService deviceOrientationService) : base(viewModelFactory, viewFactory, gameProviderService, wordsProviderService, navigationService, leaderboardService, deviceOrientationService)
        {
        }

        /// <summary>
        /// 4 is below the 7-cell sides, and GameProviderService needs each word to fit the side it
        /// runs along. A 4-letter word then has 4 start positions per row or column.
        /// </summary>
        protected override int GetMaxWordSize()
        {
            return 4;
        }
    }
}
