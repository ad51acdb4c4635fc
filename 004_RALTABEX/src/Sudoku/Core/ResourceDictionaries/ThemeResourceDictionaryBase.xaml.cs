/*
 * Code-behind for a XAML-defined type, whose XAML is compiled at build time instead of parsed at
 * runtime.
 */
using Xamarin.Forms.Xaml;

namespace RALTABEX.Sudoku.Core.ResourceDictionaries
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ThemeResourceDictionaryBase
    {
        public ThemeResourceDictionaryBase()
        {
            // Builds the content declared in the paired XAML, so it must run before the instance
            // is used.
            InitializeComponent();
        }
    }
}
