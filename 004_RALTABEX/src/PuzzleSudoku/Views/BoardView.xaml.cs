using Xamarin.Forms.Xaml;

namespace RALTABEX.PuzzleSudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BoardView : Xamarin.Forms.Grid
    {
        public BoardView()
        {
            InitializeComponent();
        }
    }
}
