/*
 * Provides a content page whose layout is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PauseView : ContentPage
    {
        public PauseView()
        {
            // Builds the XAML content; named elements stay null until this runs.
            InitializeComponent();
        }

    }
}
