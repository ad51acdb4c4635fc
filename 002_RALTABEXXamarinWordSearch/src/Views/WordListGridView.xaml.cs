using RALTABEX.Xamarin.WordSearch.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Views
{

    /// <seealso cref="RALTABEX.Xamarin.WordSearch.Views.WordListGrid" />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WordListGridView : WordListGrid
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="WordListGridView"/> class.
        /// </summary>
        public WordListGridView() : base()
        {
            InitializeComponent();
        }
    }
}
