/*
 * Signs in to a leaderboard service, shows one or all leaderboards, submits a time in milliseconds
 * as a score, checks the connection and resets cached values.
 */
using System.Threading.Tasks;

namespace RALTABEX.Xamarin.WordSearch.Services.Interfaces
{
    public interface ILeaderboardService
    {
        Task<bool> SignInAsync();
        Task ShowAllLeaderboard();
        Task ShowLeaderboard(string leaderboardCode);
        Task SubmitScoreToLeaderboard(string leaderboardCode, long timeInMiliseconds);
        Task<bool> IsConnectedAsync();
        Task<bool> ShowGoogleSignInIntent();
        void ResetCachedValues();
    }
}
