/*
 * Configures the expert game: a 14 by 16 grid with 27 words and the expert leaderboard code. Every
 * injected service is passed unchanged to GameViewModel.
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
    /// <summary>
    /// There is no GetMaxWordSize override, so the word-size limit comes from GameViewModel. XSize
    /// and YSize differ here, so the grid is not square.
    /// </summary>
    internal class ExpertGameViewModel : GameViewModel
    {
        public override Difficulty Difficulty => Difficulty.Expert;

        protected override int XSize => 14;
        protected override int YSize => 16;
        protected override int NumberOfWords => 27;

        protected override string LeaderboardCode => Constants.ExpertLeaderboard;

        public ExpertGameViewModel(IViewModelFactory viewModelFactory, IViewFactory viewFactory, IGameProviderService gameProviderService, IWordsProviderService wordsProviderService, INavigationService navigationService, ILeaderboardService leaderboardService, IDeviceOrientationService deviceOrientationService) : base(viewModelFactory, viewFactory, gameProviderService, wordsProviderService, navigationService, leaderboardService, deviceOrientationService)
        {
        }
    }
}
