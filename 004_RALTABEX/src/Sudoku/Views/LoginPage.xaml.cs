/*
 * Constructs the page, loading its layout from XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace RALTABEX.Sudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage
    {
        public LoginPage()
        {
            InitializeComponent();
        }
    }
}
