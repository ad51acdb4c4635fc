using RALTABEX.Core.IoC.Enums;
using RALTABEX.Core.IoC.Implementations;
using RALTABEX.Core.IoC.Interfaces;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Core.MVVM.Xamarin.Services.Implementations;
using RALTABEX.Core.MVVM.Xamarin.Services.Interfaces;
using RALTABEX.Core.Persistence;
using RALTABEX.Core.Xamarin.Ads;
using RALTABEX.Core.Xamarin.Consent;
using RALTABEX.Sudoku.Core.Configurations;
using RALTABEX.Sudoku.Core.Converters;
using RALTABEX.Sudoku.Core.Repository;
using RALTABEX.Sudoku.Core.Services;
using RALTABEX.Sudoku.Core.Services.Implementations;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Core.Solver;
using RALTABEX.Sudoku.Core.Solver.Helpers;
using RALTABEX.PuzzleSudoku;
using RALTABEX.PuzzleSudoku.Core.Services.Implementations;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.PuzzleSudoku.ViewModels;
using RaltaBex.PuzzleSudoku.Core.Services.Interfaces;
using System.Linq;
using Xamarin.Forms;


namespace RALTABEX.Sudoku
{
    public class ContainerRegistrations
    {

        public IContainer CreateContainer()
        {
            var container = new IocContainer();

            container.RegisterInstance<IContainer>(container);

            RegisterServices(container);
            RegisterViewModels(container);
            container.Register<ISudokuProvider, SudokuProvider>(LifeCycle.SingleInstance);
            container.Register<ISudokuSolver, SudokuSolver>(LifeCycle.SingleInstance);
            container.Register<IValidator, Validator>(LifeCycle.SingleInstance);
            container.Register<IViewModelFactory, ViewModelFactory>(LifeCycle.SingleInstance);
            container.Register<IViewFactory, ViewFactory>(LifeCycle.SingleInstance);
            container.Register<IConfiguration, Configuration>(LifeCycle.SingleInstance);
            container.Register<ISavedGameRepository, SavedGameRepository>(LifeCycle.SingleInstance);
            container.Register<IGameViewModelFactory, GameViewModelFactory>(LifeCycle.SingleInstance);
            container.Register<ILoggerService, EmptyLogger>(LifeCycle.SingleInstance);

            RegisterViews(container);
            return container;
        }

        private static void RegisterViewModels(IContainer container)
        {
            var viewModels = typeof(MainViewModel).Assembly
                        .GetTypes()
                        .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ViewModelBase)));

            container.Register(viewModels, LifeCycle.Transient);

        }

        private void RegisterServices(IContainer container)
        {
            container.Register<IFileOperations, FileOperations>(LifeCycle.SingleInstance);
            container.Register<IPreferences, Preferences>(LifeCycle.SingleInstance);
            container.Register<IUndoService, UndoService>(LifeCycle.SingleInstance);
            container.Register<IThemeService, ThemeService>(LifeCycle.SingleInstance);
            container.Register<ISavedGameConverter, SavedGameConverter>(LifeCycle.SingleInstance);
            container.Register<ISavedGamesService, SavedGamesService>(LifeCycle.SingleInstance);
            container.Register<IResourceReaderService, ResourceReaderService>(LifeCycle.SingleInstance);
            container.Register<INavigationService, NavigationService>(LifeCycle.SingleInstance);
            container.Register<ICommonSudokuOperationsService, CommonSudokuOperationsService>(LifeCycle.SingleInstance);
            container.Register<ITimeLocalizationService, TimeLocalizationService>(LifeCycle.SingleInstance);
            container.Register<IAdsConsentService, AdsConsentService>(LifeCycle.SingleInstance);

            var toast = DependencyService.Get<IToast>(DependencyFetchTarget.GlobalInstance);
            container.RegisterInstance<IToast>(toast);

            var platformSpecificConfiguration = DependencyService.Get<IPlatformSpecificConfiguration>(DependencyFetchTarget.GlobalInstance);

            container.RegisterInstance<IPlatformSpecificConfiguration>(platformSpecificConfiguration);

            var adsService = new AdsService
            {
                InterstitialAdsShowingFrequency = 3,
                InterstitialAdUnitId = platformSpecificConfiguration.InterstitialAddId

            };

            container.RegisterInstance<IAdsService>(adsService);

            container.Register<IPreferencesService, PreferencesServices>(LifeCycle.SingleInstance);

            if (platformSpecificConfiguration.CanUseGoogleServices)
            {
                container.RegisterInstance<ILeaderboardService>(DependencyService.Get<ILeaderboardService>(DependencyFetchTarget.GlobalInstance));
            }
            else
            {
                container.Register<ILeaderboardService, NoGoogleApiLeaderboardService>(LifeCycle.SingleInstance);
            }

        }

        private void RegisterViews(IContainer container)
        {
            var viewModels = typeof(MainPage).Assembly
                        .GetTypes()
                        .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ContentPage)));
            container.Register(viewModels, LifeCycle.Transient);

        }
    }
}
