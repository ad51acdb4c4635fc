using System;

namespace RALTABEX.PuzzleSudoku.Core.CustomEventArgs
{
    /// <summary>
    /// Event data holding a hint number; the parameterless constructor leaves Number at 0.
    /// </summary>
    public class HintEventArgs : EventArgs
    {
        public int Number { get; set; }

        public HintEventArgs()
        {
        }

        public HintEventArgs(int number)
        {
            Number = number;
        }
    }
}
