/*
 * Code-behind for a login page whose layout comes from XAML compiled at build time.
 */
using RALTABEX.Core.MVVM.Xamarin.Controls;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPageBase
    {
        public LoginPage()
        {
            // Builds the controls declared in XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
