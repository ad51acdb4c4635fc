/*
 * Code-behind for a Xamarin.Forms view whose content comes entirely from its compiled XAML markup.
 */
using RALTABEX.PuzzleSudoku.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.PuzzleSudoku.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ControlPanelLandscapeView : ContentView
	{
		public ControlPanelLandscapeView ()
		{
			// Builds the XAML-declared child elements; named elements stay null until this runs.
			InitializeComponent ();
		}
	}
}
