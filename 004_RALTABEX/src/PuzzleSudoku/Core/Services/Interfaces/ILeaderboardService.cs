/*
 * Declares an asynchronous leaderboard contract in which every member returns a task except the
 * synchronous ResetCachedValues.
 */
using System.Threading.Tasks;

namespace RALTABEX.PuzzleSudoku.Core.Services.Interfaces
{
    public interface ILeaderboardService
    {
        Task<bool> SignInAsync();
        Task ShowAllLeaderboard();
        Task ShowLeaderboard(string leaderboardCode);
        /// <summary>
        /// The score is passed as a time in milliseconds, held in a long.
        /// </summary>
        Task SubmitScoreToLeaderboard(string leaderboardCode, long timeInMiliseconds);
        Task<bool> IsConnectedAsync();
        Task<bool> ShowGoogleSignInIntent();
        void ResetCachedValues();
    }
}
