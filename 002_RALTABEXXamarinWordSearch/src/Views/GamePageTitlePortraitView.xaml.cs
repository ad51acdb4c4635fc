/*
 * Code-behind for a Grid whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GamePageTitlePortraitView : Grid
    {
        public GamePageTitlePortraitView()
        {
            // Loads the XAML-declared children; without this call the grid stays empty.
            InitializeComponent();
        }
    }
}
