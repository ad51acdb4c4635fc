/*
 * Event data carrying a cell's value before and after a change, as two settable integers that the
 * constructor fills.
 */
using System;

namespace RALTABEX.PuzzleSudoku.Core.CustomEventArgs
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int oldValue, int newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public int OldValue { get; set; }

        public int NewValue { get; set; }
    }
}
