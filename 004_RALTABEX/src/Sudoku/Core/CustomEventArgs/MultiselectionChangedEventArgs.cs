/*
 * Carries the selection mode and selected number when multiselection changes.
 */
using System;

using RALTABEX.Sudoku.Core.Enums;

namespace RALTABEX.Sudoku.Core.CustomEventArgs
{
    public class MultiselectionChangedEventArgs : EventArgs
    {
        public SelectionModeEnum Mode { get; set; }

        public int NumberSelected { get; set; }
    }
}
