/*
 * Builds the app's dependency-injection container: it registers the container itself, then the
 * services, every view model, core Sudoku components and every page, and returns it ready for
 * resolving. Most types are registered by interface as singletons, while view models and pages are
 * found by reflection and registered as transient, so each resolve gives a new instance.
 * Platform-specific pieces (toast, platform configuration, and the leaderboard on devices with
 * Google services) come from Xamarin.Forms' DependencyService and are stored as fixed instances.
 */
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
using RALTABEX.PuzzleSudoku.Core.Configurations;
using RALTABEX.PuzzleSudoku.Core.Services.Implementations;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.PuzzleSudoku.ViewModels;
using System.Linq;
using Xamarin.Forms;
using INavigationService = RALTABEX.Core.MVVM.Xamarin.Navigation.INavigationService;
using NavigationService = RALTABEX.Core.MVVM.Xamarin.Navigation.NavigationService;


namespace RALTABEX.Sudoku
{
    public class ContainerRegistrations
    {

        /// <summary>
        /// Creates a new container on each call, so callers should keep the returned instance
        /// rather than calling this again.
        /// </summary>
        public IContainer CreateContainer()
        {
            var container = new IocContainer();

            // Registered as an instance so that any type resolved from the container can receive
            // the container itself as its IContainer dependency.
            container.RegisterInstance<IContainer>(container);

            RegisterServices(container);
            RegisterViewModels(container);
            container.Register<ISudokuProvider, SudokuProvider>(LifeCycle.Singleton);
            container.Register<ISudokuSolver, SudokuSolver>(LifeCycle.Singleton);
            container.Register<IValidator, Validator>(LifeCycle.Singleton);
            container.Register<IViewModelFactory, ViewModelFactory>(LifeCycle.Singleton);
            container.Register<IViewFactory, ViewFactory>(LifeCycle.Singleton);
            container.Register<IConfiguration, Configuration>(LifeCycle.Singleton);
            container.Register<ISavedGameRepository, SavedGameRepository>(LifeCycle.Singleton);
            container.Register<IGameViewModelFactory, GameViewModelFactory>(LifeCycle.Singleton);
            container.Register<ILoggerService, EmptyLogger>(LifeCycle.Singleton);

            RegisterViews(container);
            return container;
        }

        private static void RegisterViewModels(IContainer container)
        {
            // Picks every non-abstract type in the assembly that holds MainViewModel and derives
            // from ViewModelBase; IsSubclassOf excludes ViewModelBase itself, so the base class is
            // never registered.
            var viewModels = typeof(MainViewModel).Assembly
                        .GetTypes()
                        .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ViewModelBase)));

            // Transient means each view-model resolve yields a fresh object, so view models hold
            // no state across navigations.
            container.Register(viewModels, LifeCycle.Transient);

        }

        private void RegisterServices(IContainer container)
        {
            container.Register<IFileOperations, FileOperations>(LifeCycle.Singleton);
            container.Register<IPreferences, Preferences>(LifeCycle.Singleton);
            container.Register<IUndoService, UndoService>(LifeCycle.Singleton);
            container.Register<IThemeService, ThemeService>(LifeCycle.Singleton);
            container.Register<ISavedGameConverter, SavedGameConverter>(LifeCycle.Singleton);
            container.Register<ISavedGamesService, SavedGamesService>(LifeCycle.Singleton);
            container.Register<IResourceReaderService, ResourceReaderService>(LifeCycle.Singleton);
            container.Register<INavigationService, NavigationService>(LifeCycle.Singleton);
            container.Register<ICommonSudokuOperationsService, CommonSudokuOperationsService>(LifeCycle.Singleton);
            container.Register<ITimeLocalizationService, TimeLocalizationService>(LifeCycle.Singleton);
            container.Register<IAdsConsentService, AdsConsentService>(LifeCycle.Singleton);

            // GlobalInstance makes DependencyService return one shared platform object, which is
            // then stored so every IToast resolve gets that same object.
            var toast = DependencyService.Get<IToast>(DependencyFetchTarget.GlobalInstance);
            container.RegisterInstance<IToast>(toast);

            // Fetched once and kept in a local because the ads setup and the leaderboard choice
            // below both read from it.
            var platformSpecificConfiguration = DependencyService.Get<IPlatformSpecificConfiguration>(DependencyFetchTarget.GlobalInstance);

            container.RegisterInstance<IPlatformSpecificConfiguration>(platformSpecificConfiguration);

            // Built by hand rather than by the container because its settings come from the static
            // configuration and the platform configuration.
            var adsService = new AdsService
            {
                InterstitialAdsShowingFrequency = StaticConfiguration.AdsShowFrequency,
                InterstitialAdUnitId = platformSpecificConfiguration.InterstitialAddId

            };

            container.RegisterInstance<IAdsService>(adsService);

            container.Register<IPreferencesService, PreferencesServices>(LifeCycle.Singleton);

            // Devices that can use Google services get the platform's leaderboard implementation;
            // the others get NoGoogleApiLeaderboardService, so ILeaderboardService can be resolved
            // either way.
            if (platformSpecificConfiguration.CanUseGoogleServices)
            {
                container.RegisterInstance<ILeaderboardService>(DependencyService.Get<ILeaderboardService>(DependencyFetchTarget.GlobalInstance));
            }
            else
            {
                container.Register<ILeaderboardService, NoGoogleApiLeaderboardService>(LifeCycle.Singleton);
            }

        }

        private void RegisterViews(IContainer container)
        {
            // Registers every non-abstract ContentPage subclass from MainPage's assembly, each as
            // transient, so each resolve builds a new page.
            var views = typeof(MainPage).Assembly
                        .GetTypes()
                        .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ContentPage)));
            container.Register(views, LifeCycle.Transient);

        }
    }
}
