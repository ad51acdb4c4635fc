/*
 * Supplies the night theme's resources from XAML that is compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Sudoku.Core.ResourceDictionaries
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NightThemeResourceDictionary : ResourceDictionary
	{
		public NightThemeResourceDictionary()
		{
			// Fills this dictionary with the entries declared in its XAML.
			InitializeComponent();
		}
	}
}
