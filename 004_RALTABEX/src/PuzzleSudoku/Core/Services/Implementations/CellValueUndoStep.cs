/*
 * Undo record for one cell value edit: it keeps the cell with its previous and new values, and
 * SetOldValue restores the previous one by writing it back to the cell.
 */
using RALTABEX.PuzzleSudoku.ViewModels;

namespace RALTABEX.PuzzleSudoku.Core.Services.Implementations
{
    public class CellValueUndoStep : IUndoStep
    {
        public CellValueUndoStep(CellViewModel cell, int oldValue, int newValue)
        {
            this.Cell = cell;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public CellViewModel Cell { get; private set; }
        public int OldValue { get; private set; }
        public int NewValue { get; private set; }

        public void SetOldValue()
        {
            Cell.Value = OldValue;
        }
    }
}
