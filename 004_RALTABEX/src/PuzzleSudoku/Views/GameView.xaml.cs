/*
 * Defines a page built on SudokuContentPageBase whose content comes from XAML, compiled at build
 * time and loaded in the constructor.
 */
using RALTABEX.Sudoku;
using RALTABEX.Sudoku.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.PuzzleSudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameView : SudokuContentPageBase
    {
        public GameView()
        {
            // Builds the XAML-declared elements, so any named fields stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
