/*
 * Holds a finished game's elapsed time and a leaderboard code; it has no logic.
 */
using System;

namespace RALTABEX.Sudoku.InitializationObjects
{
    public class EndGameInitializationObject
    {
        public TimeSpan Time { get; set; }
        public string LeaderboardCode { get; set; }
    }
}
