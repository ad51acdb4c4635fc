/*
 * A Grid-based view whose layout comes from its paired XAML, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Grid = Xamarin.Forms.Grid;

namespace RALTABEX.Xamarin.WordSearch.Views.OrientationViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPageLandscapeView : Grid
    {
        public MainPageLandscapeView()
        {
            // Builds the elements declared in the XAML; named elements stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
