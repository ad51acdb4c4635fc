/*
 * Event data for the end of a game, holding one flag that tells whether it was finished properly.
 */
using System;

namespace RALTABEX.PuzzleSudoku.Core.CustomEventArgs
{
    public class EndGameEventArgs : EventArgs
    {
        public bool IsGameFinishedProperly { get; set; }

        public EndGameEventArgs(bool isGameFinishedProperly)
        {
            IsGameFinishedProperly = isGameFinishedProperly;
        }
    }
}
