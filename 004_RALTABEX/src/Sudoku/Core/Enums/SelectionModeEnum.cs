/*
 * Enumerates five selection modes, and Normal is first, so it is the default value.
 */
namespace RALTABEX.Sudoku.Core.Enums
{
    public enum SelectionModeEnum
    {
        Normal,
        MultiHint,
        MultiNumber,
        Hint,
        Delete
    }
}
