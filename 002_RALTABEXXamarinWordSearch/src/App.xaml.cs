/*
 * Builds the shared IoC container at startup and applies the theme through the resolved theme
 * service. It then shows a navigation page rooted at MainPage, bound to a MainViewModel made by
 * the view-model factory.
 */
using RALTABEX.Core.IoC.Interfaces;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.Xamarin.WordSearch.ViewModels;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RALTABEX.Xamarin.WordSearch.Views;

namespace RALTABEX.Xamarin.WordSearch
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public static IContainer Container { get; private set; }

        public App()
        {
            InitializeComponent();

            // Assigned before any Resolve call, so code reading App.Container afterwards sees this
            // same container.
            Container = new ContainerRegistrations().CreateContainer();

            Container.Resolve<IThemeService>().SetTheme();

            MainPage = new NavigationPage(new MainPage { BindingContext = Container.Resolve<IViewModelFactory>().Create<MainViewModel>() });
        }
    }
}
