/*
 * Resource dictionary whose entries come from its paired XAML, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Resources.ResourceDictionaries
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ThemeResourceDictionaryBase : ResourceDictionary
	{
		public ThemeResourceDictionaryBase()
		{
			// Loads the XAML-defined resources into this dictionary; without this call it stays
			// empty.
			InitializeComponent();
		}
	}
}
