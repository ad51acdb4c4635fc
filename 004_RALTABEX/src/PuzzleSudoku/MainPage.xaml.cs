/*
 * A compiled-XAML main page built on SudokuContentPageBase, whose constructor only builds the
 * layout declared in its XAML.
 */
using RALTABEX.Core.IoC;
using RALTABEX.Core.MVVM;
using RALTABEX.Core;
using RALTABEX.Core.Xamarin.Ads;
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Sudoku.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.PuzzleSudoku
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : SudokuContentPageBase
    {
        public MainPage()
        {
            // Builds the XAML-declared elements, so named elements exist only after this call
            // returns.
            InitializeComponent();
        }
    } // End of Class MainPage

} // End of Namespace
