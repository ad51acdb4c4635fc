/*
 * Implements the leaderboard service with nothing behind it. The connection check and both sign-in
 * calls always report false. Showing leaderboards, submitting scores and resetting caches do
 * nothing and complete at once.
 */
using System.Threading.Tasks;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;

namespace RALTABEX.Sudoku.Core.Services.Implementations
{
    public class NoGoogleApiLeaderboardService : ILeaderboardService
    {
        public Task<bool> IsConnectedAsync()
        {
            return Task.FromResult(false);
        }

        public void ResetCachedValues()
        {
        }

        public Task ShowAllLeaderboard()
        {
            return Task.CompletedTask;
        }

        public Task<bool> ShowGoogleSignInIntent()
        {
            return Task.FromResult(false);
        }

        public Task ShowLeaderboard(string leaderboardCode)
        {
            return Task.CompletedTask;
        }

        public Task<bool> SignInAsync()
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// The code and time are ignored; nothing is stored for later submission.
        /// </summary>
        public Task SubmitScoreToLeaderboard(string leaderboardCode, long timeInMiliseconds)
        {
            return Task.CompletedTask;
        }
    }
}
