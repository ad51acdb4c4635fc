/*
 * A Label subclass with no members of its own; it behaves as Label.
 */
using Xamarin.Forms;
using RALTABEX.Xamarin.WordSearch.Configurations;

namespace RALTABEX.Xamarin.WordSearch.Controls
{
    public class ConsistentFontSizeLabel : Label
    {
    }
}
