/*
 * A Xamarin.Forms view whose content is declared in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;





namespace RALTABEX.Sudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConditionalAdvertView : ContentView
    {
        public ConditionalAdvertView()
        {
            // Loads the XAML-declared content; skipping this call leaves the view empty.
            InitializeComponent();
        }
    }
}
