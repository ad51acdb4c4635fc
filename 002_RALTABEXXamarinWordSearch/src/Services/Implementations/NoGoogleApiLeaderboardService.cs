using System.Threading.Tasks;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;

namespace RALTABEX.Xamarin.WordSearch.Services.Implementations
{
    /// <summary>
    /// Leaderboard service for builds without the Google API: never connected, sign-in always
    /// reports false, scores are dropped and showing leaderboards does nothing.
    /// </summary>
    public class NoGoogleApiLeaderboardService : ILeaderboardService
    {
        public Task<bool> IsConnectedAsync() => Task.FromResult(false);

        public void ResetCachedValues()
        {
        }

        public Task ShowAllLeaderboard() => Task.CompletedTask;

        public Task<bool> ShowGoogleSignInIntent() => Task.FromResult(false);

        public Task ShowLeaderboard(string leaderboardCode) => Task.CompletedTask;

        public Task<bool> SignInAsync() => Task.FromResult(false);

        public Task SubmitScoreToLeaderboard(string leaderboardCode, long timeInMiliseconds) => Task.CompletedTask;
    }
}
