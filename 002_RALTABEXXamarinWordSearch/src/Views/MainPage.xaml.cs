/*
 * Code-behind for the main page, whose XAML markup is compiled at build time.
 */
using RALTABEX.Xamarin.WordSearch.Configurations;
using RALTABEX.Xamarin.WordSearch.Controls;
using RALTABEX.Xamarin.WordSearch.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MainPage : WSContentPageBase
	{
		public MainPage ()
		{
			// Builds the controls declared in the XAML; without this call the page shows none of
			// them.
			InitializeComponent ();
		}
    }
}
