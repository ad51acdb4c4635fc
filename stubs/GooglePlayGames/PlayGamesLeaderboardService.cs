// Stand-in for Google Play Games sign-in and leaderboards, which are Google's services and are not
// rebuilt: the player is signed out until ShowGoogleSignInIntent signs a local player in; submitted
// scores are kept per leaderboard (best, that is lowest, time), and ShowLeaderboard and
// ShowAllLeaderboard record and print what they would show.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GooglePlayGames
{
    public class PlayGamesLeaderboardService : RALTABEX.PuzzleSudoku.Core.Services.Interfaces.ILeaderboardService,
        RALTABEX.Xamarin.WordSearch.Services.Interfaces.ILeaderboardService
    {
        public bool IsSignedIn { get; private set; }

        /// <summary>Best time in milliseconds per leaderboard code.</summary>
        public Dictionary<string, long> Scores { get; } = new Dictionary<string, long>();

        /// <summary>What was shown: a leaderboard code, or "all".</summary>
        public List<string> Shown { get; } = new List<string>();

        public Task<bool> ShowGoogleSignInIntent()
        {
            IsSignedIn = true;
            Console.WriteLine("[play games] signed in");
            return Task.FromResult(true);
        }

        public Task<bool> SignInAsync() => Task.FromResult(IsSignedIn);

        public Task<bool> IsConnectedAsync() => Task.FromResult(IsSignedIn);

        public void ResetCachedValues()
        {
        }

        public Task SubmitScoreToLeaderboard(string leaderboardCode, long timeInMiliseconds)
        {
            if (!IsSignedIn)
                throw new InvalidOperationException("Not signed in");
            if (!Scores.TryGetValue(leaderboardCode, out var best) || timeInMiliseconds < best)
                Scores[leaderboardCode] = timeInMiliseconds;
            return Task.CompletedTask;
        }

        public Task ShowLeaderboard(string leaderboardCode) => Show(leaderboardCode);

        public Task ShowAllLeaderboard() => Show("all");

        private Task Show(string what)
        {
            Shown.Add(what);
            Console.WriteLine($"[play games] leaderboard {what}");
            return Task.CompletedTask;
        }
    }
}
