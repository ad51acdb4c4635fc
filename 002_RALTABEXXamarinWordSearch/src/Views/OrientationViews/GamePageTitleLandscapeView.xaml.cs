/*
 * Grid-derived view whose content comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Views.OrientationViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GamePageTitleLandscapeView : Grid
    {
        public GamePageTitleLandscapeView()
        {
            // Builds the XAML-declared children; without this call the grid stays empty.
            InitializeComponent();
        }
    }
}
