using System;

namespace RALTABEX.PuzzleSudoku.Core.CustomEventArgs
{
    /// <summary>
    /// Event data for a selected number; the empty constructor leaves Number at 0 for the caller to
    /// set.
    /// </summary>
    public class NumberSelectionEventArgs : EventArgs
    {
        public NumberSelectionEventArgs()
        {
        }

        public NumberSelectionEventArgs(int number)
        {
            Number = number;
        }

        public int Number { get; set; }
    }
}
