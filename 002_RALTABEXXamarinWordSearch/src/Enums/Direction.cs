/*
 * The eight directions along a row, a column or a diagonal.
 */
namespace RALTABEX.Xamarin.WordSearch.Enums
{
    public enum Direction
    {
        Left,
        Right,
        Up,
        Down,
        LeftDown,
        LeftUp,
        RightDown,
        RightUp
    }
}
