/*
 * Snapshots which hint numbers of one cell are filled when constructed, and SetOldValue writes
 * those flags back onto the same cell's hints to undo a change.
 */
using System;
using System.Collections.Generic;
using RALTABEX.PuzzleSudoku.Core.Services.Implementations;
using RALTABEX.PuzzleSudoku.ViewModels;

namespace RALTABEX.Sudoku.Core.Services.Implementations
{
    public class MultiHintsValueUndoStep : IUndoStep
    {
        private readonly CellViewModel cell;
        private readonly Dictionary<int, bool> hintsDictionary = new Dictionary<int, bool>();

        public MultiHintsValueUndoStep(CellViewModel cell)
        {
            this.cell = cell ?? throw new ArgumentNullException(nameof(cell));
            foreach (var cellHint in cell.Hints)
            {
                // Keyed by hint number; two hints sharing a Number would make Add throw
                // ArgumentException.
                hintsDictionary.Add(cellHint.Number, cellHint.IsHintFilled);
            }
        }

        public void SetOldValue()
        {
            foreach (var cellHint in cell.Hints)
            {
                // A hint number missing from the snapshot throws KeyNotFoundException.
                cellHint.IsHintFilled = hintsDictionary[cellHint.Number];
            }
        }
    }
}
