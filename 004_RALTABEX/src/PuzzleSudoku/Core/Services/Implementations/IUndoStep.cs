/*
 * Contract for an undo record: SetOldValue puts back the state saved before the change.
 */
namespace RALTABEX.PuzzleSudoku.Core.Services.Implementations
{
    public interface IUndoStep
    {
        void SetOldValue();
    }
}
