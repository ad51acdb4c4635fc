/*
 * A View subclass with no members of its own.
 */
using Xamarin.Forms;

namespace RALTABEX.Sudoku.Core.Controls
{
    public class GoogleSignInButton : View
    {
    }
}
