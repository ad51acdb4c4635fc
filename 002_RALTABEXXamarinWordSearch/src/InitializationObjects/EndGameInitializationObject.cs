/*
 * Holds a time span and a leaderboard code for the end-game setup.
 */
using System;

namespace RALTABEX.Xamarin.WordSearch.InitializationObjects
{
    public class EndGameInitializationObject
    {
        public TimeSpan Time { get; set; }

        public string LeaderboardCode { get; set; }
    }
}
