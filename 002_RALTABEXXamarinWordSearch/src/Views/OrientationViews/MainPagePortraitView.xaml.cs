/*
 * Code-behind for a StackLayout whose child views are declared in its paired XAML, which is
 * compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RALTABEX.Xamarin.WordSearch.ViewModels;

namespace RALTABEX.Xamarin.WordSearch.Views.OrientationViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPagePortraitView : StackLayout
    {
        public MainPagePortraitView()
        {
            // Builds the children declared in the XAML; without this call the layout would stay
            // empty.
            InitializeComponent();
        }
    }
}
