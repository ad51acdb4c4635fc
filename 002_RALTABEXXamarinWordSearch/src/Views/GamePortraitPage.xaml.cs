/*
 * Code-behind for a XAML page derived from WSContentPageBase, whose layout is compiled from XAML
 * at build time.
 */
#pragma warning disable IDE1006 //allow private fields to begin with _

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RALTABEX.Xamarin.WordSearch.ViewModels;
using RALTABEX.Xamarin.WordSearch.Controls;

namespace RALTABEX.Xamarin.WordSearch.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GamePortraitPage : WSContentPageBase
	{
		#region Constructors

		public GamePortraitPage()
		{
			// Loads the page's XAML content; named elements are null until this runs.
			InitializeComponent();
		}

		#endregion
	}
}
