/*
 * A Xamarin.Forms page on WSContentPageBase whose compiled XAML layout is loaded by its
 * constructor.
 */
namespace RALTABEX.Xamarin.WordSearch.Views {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class EndGamePage : RALTABEX.Xamarin.WordSearch.Controls.WSContentPageBase {
        
        public EndGamePage() {
            // Builds the controls declared in the page's XAML; they are unavailable before this
            // call.
            InitializeComponent();
        }
    }
}
