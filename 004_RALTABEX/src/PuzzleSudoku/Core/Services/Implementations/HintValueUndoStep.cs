/*
 * Undo record for toggling one hint mark in a cell: it stores the cell, the hint number and the
 * mark's previous state, and SetOldValue writes that state back.
 */
using RALTABEX.PuzzleSudoku.ViewModels;

namespace RALTABEX.PuzzleSudoku.Core.Services.Implementations
{
    public class HintValueUndoStep : IUndoStep
    {
        public HintValueUndoStep(CellViewModel cell, int number, bool oldValue)
        {
            this.Cell = cell;
            this.OldValue = oldValue;
            this.Number = number;
        }

        public CellViewModel Cell { get; private set; }
        public bool OldValue { get; private set; }
        public int Number { get; private set; }

        public void SetOldValue()
        {
            // Number is 1-based while Hints is indexed from 0, so hint 5 maps to Hints[4].
            Cell.Hints[Number - 1].IsHintFilled = OldValue;
        }
    }
}
