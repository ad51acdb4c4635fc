/*
 * Builds the dependency container once at startup and resolves the theme and resource-reader
 * services into static properties so code without container access can reach them. It then creates
 * the main view model through the factory, binds it to the main page and wraps that page in a
 * navigation stack. On resume it broadcasts a message that other components can subscribe to.
 */
using RALTABEX.Core.IoC.Interfaces;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Sudoku;
using RALTABEX.Sudoku.Core.Configurations;
using RALTABEX.Sudoku.Core.Services.Interfaces;

using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku
{
    public partial class App : Application
    {
        private IContainer _container;
        
        /// <summary>
        /// These stay null until the App constructor has run, so readers must not touch them
        /// earlier.
        /// </summary>
        public static IThemeService ThemeService { get; private set; }
        public static IResourceReaderService ResourceReaderService { get; private set; }

        public App()
        {
            InitializeComponent();

            _container = new ContainerRegistrations().CreateContainer();

            ThemeService = _container.Resolve<IThemeService>();
            ResourceReaderService = _container.Resolve<IResourceReaderService>();

            var vmFactory = _container.Resolve<IViewModelFactory>();
            var viewModel = vmFactory.Create<MainViewModel>();
            var mainPage = new MainPage { BindingContext = viewModel };

            MainPage = new NavigationPage(mainPage);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Subscribers must listen for this message name with App as the sender type, or they
            // will not receive it.
            MessagingCenter.Instance.Send(this, Messages.OnApplicationResume);
        }
    }
}
