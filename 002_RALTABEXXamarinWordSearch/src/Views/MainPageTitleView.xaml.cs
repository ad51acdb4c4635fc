/*
 * A StackLayout for a title view whose children come from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Views {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MainPageTitleView : global::Xamarin.Forms.StackLayout {
        
        public MainPageTitleView() {
            // Without this call, the children declared in XAML are never created.
            this.InitializeComponent();
        }
    }
}
