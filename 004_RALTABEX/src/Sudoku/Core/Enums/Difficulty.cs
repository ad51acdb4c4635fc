/*
 * The puzzle levels. SudokuProvider uses each name to find that level's puzzle file.
 */
namespace RALTABEX.Sudoku.Core.Enums
{
    public enum Difficulty
    {
        Easy,
        Medium,
        Hard,
        Expert
    }
}
