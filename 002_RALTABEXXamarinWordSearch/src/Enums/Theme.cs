/*
 * Theme choices, with Auto as a third option beside Light and Dark.
 */
namespace RALTABEX.Xamarin.WordSearch.Enums
{
    public enum Theme
    {
        Light,
        Dark,
        Auto
    }
}
