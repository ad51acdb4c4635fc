/*
 * Declares checks that compare a current game against its solved game, with both passed as int
 * arrays.
 */
using System.Collections.Generic;

namespace RALTABEX.PuzzleSudoku.Core.Services.Interfaces
{
    public interface IValidator
    {
        bool IsValid(
            int[] solvedGame,
            int[] currentGame);
        List<int> GetDifferences(
            int[] solvedGame,
            int[] currentGame);
    }
}
