using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.Views
{
    public partial class BoardView : Grid
    {
        private void ApplyCellBindings32To47()
        {
            cell32.SetBinding(BindingContextProperty, new Binding("Cells[32]"));
            cell33.SetBinding(BindingContextProperty, new Binding("Cells[33]"));
            cell34.SetBinding(BindingContextProperty, new Binding("Cells[34]"));
            cell35.SetBinding(BindingContextProperty, new Binding("Cells[35]"));
            cell36.SetBinding(BindingContextProperty, new Binding("Cells[36]"));
            cell37.SetBinding(BindingContextProperty, new Binding("Cells[37]"));
            cell38.SetBinding(BindingContextProperty, new Binding("Cells[38]"));
            cell39.SetBinding(BindingContextProperty, new Binding("Cells[39]"));
            cell40.SetBinding(BindingContextProperty, new Binding("Cells[40]"));
            cell41.SetBinding(BindingContextProperty, new Binding("Cells[41]"));
            cell42.SetBinding(BindingContextProperty, new Binding("Cells[42]"));
            cell43.SetBinding(BindingContextProperty, new Binding("Cells[43]"));
            cell44.SetBinding(BindingContextProperty, new Binding("Cells[44]"));
            cell45.SetBinding(BindingContextProperty, new Binding("Cells[45]"));
            cell46.SetBinding(BindingContextProperty, new Binding("Cells[46]"));
            cell47.SetBinding(BindingContextProperty, new Binding("Cells[47]"));
        }
    }
}
