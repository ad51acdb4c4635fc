using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.Views
{
    public partial class BoardView : Grid
    {
        void BindCells16To31()
        {
            for (int n = 16; n <= 31; n++)
                Children[n].SetBinding(BindingContextProperty, $"Cells[{n}]");
        }
    }
}
