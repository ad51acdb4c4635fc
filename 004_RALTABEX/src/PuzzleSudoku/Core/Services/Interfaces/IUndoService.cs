/*
 * Declares an undo history that accepts IUndoStep items and raises events when steps are pushed or
 * removed.
 */
using RALTABEX.PuzzleSudoku.Core.Services.Implementations;
using System;

namespace RALTABEX.PuzzleSudoku.Core.Services.Interfaces
{
    public interface IUndoService
    {
        bool CanUndo { get; }
        event EventHandler StepRemoved;
        event EventHandler StepPushed;

        void Undo();
        void Push(IUndoStep step);
        void Clear();
    }
}
