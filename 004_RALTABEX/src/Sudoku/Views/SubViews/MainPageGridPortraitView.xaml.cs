/*
 * Code-behind for a StackLayout-based view whose content comes from XAML compiled at build time.
 */
using RALTABEX.Sudoku.ViewModels.SubViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Sudoku.Views.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPageGridPortraitView : StackLayout
    {
        public MainPageGridPortraitView()
        {
            // Builds the children declared in the XAML; without this call the layout stays empty.
            InitializeComponent();
        }
    }
}
