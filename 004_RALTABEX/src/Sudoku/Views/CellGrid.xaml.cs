/*
 * A Xamarin.Forms grid whose layout comes from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Sudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CellGrid : Grid
    {
        public CellGrid()
        {
            // Builds the children declared in the XAML.
            InitializeComponent();            
        }
    }
}
