/*
 * Code-behind for a Xamarin.Forms Grid whose content is defined in compiled XAML.
 */
namespace RALTABEX.Sudoku.Views.SubViews
{
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MainPageGridLandscapeView : global::Xamarin.Forms.Grid
    {
        
        public MainPageGridLandscapeView()
        {
            // Builds the children declared in the XAML; skipping it leaves the grid empty.
            this.InitializeComponent();
        }
    }
}
