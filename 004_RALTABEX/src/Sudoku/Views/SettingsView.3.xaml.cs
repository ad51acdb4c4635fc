using RALTABEX.Core.IoC;
using RALTABEX.Core.MVVM;
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Sudoku.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Sudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsView : SudokuContentPageBase
    {
        private Picker MyPicker;

        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(SettingsView));
            MyPicker = this.FindByName<Picker>("MyPicker");
        }
    }
}
