/*
 * Xamarin.Forms page whose constructor loads its compiled XAML layout, then hides the navigation
 * bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Sudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PauseView : ContentPage
    {
        #region Constructor(s)

        public PauseView()
        {
            InitializeComponent();
            // Matters only when a NavigationPage hosts this page.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        #endregion
    }
}
