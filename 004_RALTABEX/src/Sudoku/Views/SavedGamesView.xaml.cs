/*
 * Code-behind for a compiled XAML page based on SudokuContentPageBase, whose content comes only
 * from its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RALTABEX.Sudoku.ViewModels;

namespace RALTABEX.Sudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SavedGamesView : RALTABEX.Sudoku.Core.Controls.SudokuContentPageBase
    {
        public SavedGamesView()
        {
            // Builds the controls declared in the XAML.
            InitializeComponent();
        }
    }
}
