/*
 * Four difficulty levels, matching the four leaderboard ids in Constants.
 */
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Enums
{
    public enum Difficulty
    {
        Easy,
        Medium,
        Hard,
        Expert
    }
}
