/*
 * Compares a player's grid with the solved grid; both are flat int arrays of equal length in which
 * 0 marks an empty cell. GetDifferences returns the indexes of filled cells whose value differs
 * from the solution, and IsValid is true when that list is empty, so a partly filled grid with no
 * wrong entries counts as valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;

namespace RALTABEX.PuzzleSudoku.Core.Services.Implementations
{
    public class Validator : IValidator
    {
        private const int EmptyValue = 0;

        /// <summary>
        /// For example, solved {5,3,4} and current {5,0,7} give [2]: index 1 is empty and skipped,
        /// and index 2 holds 7 where the solution has 4.
        /// </summary>
        public List<int> GetDifferences(int[] solvedGame, int[] currentGame)
        {
            CheckGetDifferencesArguments(solvedGame, currentGame);

            var differences = new List<int>();

            for (int i = 0; i < solvedGame.Length; i++)
            {
                var currentValue = currentGame[i];

                //Ignore empty cells
                if (currentValue == EmptyValue)
                    continue;

                if (solvedGame[i] != currentValue)
                    differences.Add(i);
            }

            return differences;
        }

        public bool IsValid(int[] solvedGame, int[] currentGame)
        {
            // Null arguments or arrays of different lengths throw from GetDifferences instead of
            // returning false.
            if (!GetDifferences(solvedGame, currentGame).Any())
                return true;

            return false;
        }

        private void CheckGetDifferencesArguments(int[] solvedGame, int[] currentGame)
        {
            if (solvedGame == null)
                throw new ArgumentNullException("solvedGame");

            if (currentGame == null)
                throw new ArgumentNullException("currentGame");

            // Equal lengths are required because the loop reads both arrays with the same index.
            if (currentGame.Length != solvedGame.Length)
                throw new ArgumentException("Length", "currentGame");
        }
    }
}
