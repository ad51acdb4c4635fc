/*
 * Touch actions as the board sees them, mapped one to one from SkiaSharp actions, with
 * WheelChanged catching the rest.
 */
namespace RALTABEX.Xamarin.WordSearch.Enums
{
	internal enum BoardTouchAction
	{
		Entered,
		Pressed,
		Moved,
		Released,
		Cancelled,
		Exited,
		WheelChanged
	}
}
