#region Usings

using RALTABEX.Sudoku.Core.Controls;
using RALTABEX.Sudoku.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace RALTABEX.Sudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsView : SudokuContentPageBase
    {
        #region ~ Constructors

        public SettingsView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
