using RALTABEX.Sudoku.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Sudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ThumbnailBoardView : Grid
    {
        public ThumbnailBoardView()
        {
            InitializeComponent();
        }
    }
}
