/*
 * Code-behind for a view derived from ConsistentFontSizeLabel, with its settings declared in
 * compiled XAML.
 */
using RALTABEX.Xamarin.WordSearch.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CellView : ConsistentFontSizeLabel
    {
        public CellView()
        {
            // Applies the XAML settings after the base constructor has already run.
            InitializeComponent();
        }
    }
}
