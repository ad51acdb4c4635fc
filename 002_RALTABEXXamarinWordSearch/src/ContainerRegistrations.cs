/*
 * Builds the app's IoC container. The container first registers itself, then every concrete view
 * model and page type found by scanning this assembly, then the services. Pages and view models
 * are registered as transient, and factories and services as singletons. The leaderboard
 * implementation is chosen at registration time from the platform configuration, so that
 * configuration has to be registered before it is read.
 */
using System.Linq;
using RALTABEX.Core.IoC.Enums;
using RALTABEX.Core.IoC.Implementations;
using RALTABEX.Core.IoC.Interfaces;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Core.MVVM.Xamarin.Navigation;
using RALTABEX.Core.Xamarin.Consent;
using RALTABEX.Xamarin.WordSearch.Controls.Renderers.Implementations;
using RALTABEX.Xamarin.WordSearch.Controls.Renderers.Interfaces;
using RALTABEX.Xamarin.WordSearch.Services;
using RALTABEX.Xamarin.WordSearch.Services.Implementations;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using RALTABEX.Xamarin.WordSearch.ViewModels;
using RALTABEX.Xamarin.WordSearch.Views;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch
{
    public class ContainerRegistrations
    {
        public IContainer CreateContainer()
        {
            IContainer container = new IocContainer();

            // Registering the container as an instance of itself lets types it builds ask for
            // IContainer as a dependency.
            container.RegisterInstance<IContainer>(container);

            //register view models
            RegisterViewModels(container);

            //register views
            RegisterViews(container);

            //register services
            RegisterServices(container);

            return container;
        }

        private void RegisterServices(IContainer container)
        {
            //Navigation
            container.Register<INavigationService, NavigationService>(LifeCycle.Singleton);
            container.Register<IGameProviderService, GameProviderService>(LifeCycle.Singleton);
            container.Register<IPathFinderService, PathFinderService>(LifeCycle.Singleton);
            container.Register<IWordsProviderService, EnglishWordsProviderService>(LifeCycle.Singleton);
            container.Register<IResourceReaderService, ResourceReaderService>(LifeCycle.Singleton);

            //add preferences services
            container.Register<IPreferencesService, PreferencesService>(LifeCycle.Singleton);

            container.Register<IThemeService, ThemeService>(LifeCycle.Singleton);
            container.Register<IDeviceOrientationService, DeviceOrientationService>(LifeCycle.Singleton);

            container.Register<IAdsConsentService, AdsConsentService>(LifeCycle.Singleton);

            container.Register<IBoardRenderer, BoardRenderer>(LifeCycle.Transient);

            // The platform-specific configuration is the implementation the platform project
            // supplies through Xamarin.Forms DependencyService, and the next step resolves it
            // right away.
            container.RegisterInstance<IPlatformSpecificConfiguration>(DependencyService.Get<IPlatformSpecificConfiguration>());

            // With Google services available, the platform's own leaderboard implementation is
            // registered as the instance; otherwise NoGoogleApiLeaderboardService takes its place.
            if (container.Resolve<IPlatformSpecificConfiguration>().CanUseGoogleServices)
            {
                container.RegisterInstance<ILeaderboardService>(DependencyService.Get<ILeaderboardService>());
            }
            else
            {
                container.Register<ILeaderboardService, NoGoogleApiLeaderboardService>(LifeCycle.Singleton);
            }
        }

        private void RegisterViews(IContainer container)
        {
            // Picks every non-abstract type in MainPage's assembly that derives, directly or
            // indirectly, from ContentPage. IsSubclassOf excludes ContentPage itself, and a new
            // page needs no explicit registration here.
            var views = typeof(MainPage)
                .Assembly
                .GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ContentPage)));

            container.Register(views, LifeCycle.Transient);
            container.Register<IViewFactory, ViewFactory>(LifeCycle.Singleton);
        }

        private void RegisterViewModels(IContainer container)
        {
            // Same scan for ViewModelBase subclasses, internal ones such as BoardGridViewModel
            // included, so new view models are registered automatically.
            var viewModels = typeof(MainViewModel)
                .Assembly
                .GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ViewModelBase)));

            container.Register(viewModels, LifeCycle.Transient);
            container.Register<IViewModelFactory, ViewModelFactory>(LifeCycle.Singleton);
        }
    }
}
