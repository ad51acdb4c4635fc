/*
 * A bare View subclass with no members; it declares no content or behaviour itself.
 */
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Controls
{
    public class GoogleSignInButton : View
    {
    }
}
