/*
 * Code-behind for a Xamarin.Forms Frame whose content comes from XAML compiled at build time.
 */
using AsyncAwaitBestPractices.MVVM;

using RALTABEX.Core;
using RALTABEX.Core.IoC;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Xamarin.Behaviors;
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Sudoku.Core.Controls;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Sudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ControlPanelNumberGrid : Frame
    {
        public ControlPanelNumberGrid()
        {
            // Builds the XAML-defined child elements; code that uses named elements must run after
            // this call.
            InitializeComponent();
        }
    }
}
