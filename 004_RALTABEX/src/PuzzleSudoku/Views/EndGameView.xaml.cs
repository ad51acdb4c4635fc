/*
 * Code-behind for an XAML-compiled page whose constructor only loads its markup.
 */
using RALTABEX.Sudoku.Core.Controls;

using Xamarin.Forms.Xaml;

namespace RALTABEX.PuzzleSudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EndGameView : SudokuContentPageBase
    {
        public EndGameView()
        {
            // Builds the controls declared in the page's XAML; without it the page stays empty.
            InitializeComponent();
        }
    }
}
