/*
 * Backs a compiled XAML resource dictionary whose entries come from its paired markup when
 * constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Resources.ResourceDictionaries
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LightThemeResourceDictionary : ResourceDictionary
    {
        public LightThemeResourceDictionary()
        {
            // Loads the resources declared in the XAML; without this call the dictionary stays
            // empty.
            InitializeComponent();
        }
    }
}
