/*
 * Code-behind for a word-list item drawn as a PancakeView, with its XAML compiled at build time.
 */
using RALTABEX.Xamarin.WordSearch.ViewModels;
using RALTABEX.Xamarin.WordSearch.Controls;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WordListItemView : PancakeView
    {
        public WordListItemView()
        {
            // Builds the child elements declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
