/*
 * Code-behind for a content view whose XAML is compiled at build time; it only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace RALTABEX.PuzzleSudoku.Views {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ControlPanelPortraitView : global::Xamarin.Forms.ContentView {
        
        public ControlPanelPortraitView() {
            // Builds the XAML-declared children; skipping it leaves the view empty.
            this.InitializeComponent();
        }
    }
}
