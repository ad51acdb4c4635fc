/*
 * Converts Sudoku grids between 81-character digit strings, flat 81-element arrays and 9×9 arrays,
 * all in row-major order. It also checks grids: whether a 0 (empty) cell remains, whether a
 * solution keeps a puzzle's givens, and whether every row, column and box holds 1 to 9 once. No
 * state is kept, so the methods can be called in any order.
 */
using System;
using System.Linq;
using System.Text;

namespace RALTABEX.Sudoku.Core.Solver.Helpers
{
    public interface ICommonSudokuOperationsService
    {
        int[] StringToOneDimensionalArray(string s);

        string ArrayToString(int[] array);

        int[] Clone(int[] array);

        void Set(int[] from, int[] to);

        int[,] ToTwoDimensionalArray(int[] array);

        int[,] StringToTwoDimensionalArray(string s);

        string TwoDimensionalArrayToString(int[,] initialGame);

        bool AreAllNumbersFilled(int[,] array);

        bool AreAllNumbersFilled(string solution);

        bool IsFilledCorrectly(string initial, string solution);

        bool IsValid(string solution);
    }

    public class CommonSudokuOperationsService : ICommonSudokuOperationsService
    {
        /// <summary>
        /// Reads the first 81 characters with char.GetNumericValue, so '0'–'9' become 0–9 and a
        /// non-numeric character becomes -1. A string shorter than 81 throws
        /// ArgumentOutOfRangeException, and extra characters are ignored.
        /// </summary>
        public int[] StringToOneDimensionalArray(string s)
        {
            int[] array = new int[81];

            for (int i = 0; i < 81; i++)
            {
                int converted = (int)char.GetNumericValue(s, i);
                array[i] = converted;
            }
            return array;
        }

        public string ArrayToString(int[] array)
        {
            StringBuilder sb = new StringBuilder();
            foreach (int i in array)
            {
                sb.Append(i);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Copies exactly 81 entries into a new array: a longer input is cut to 81, and a shorter
        /// one throws IndexOutOfRangeException.
        /// </summary>
        public int[] Clone(int[] array)
        {
            int[] clonare = new int[81];

            for (int i = 0; i < 81; i++)
            {
                clonare[i] = array[i];
            }

            return clonare;
        }

        public void Set(int[] from, int[] to)
        {
            for (int pozitie = 0; pozitie < 81; pozitie++)
            {
                to[pozitie] = from[pozitie];
            }
        }

        public int[,] ToTwoDimensionalArray(int[] array)
        {
            int[,] result = new int[9, 9];
            int i = 0;
            // j % 9 gives the column, and i moves to the next row right after every ninth element.
            // For example, j = 8 fills [0, 8], then i becomes 1, so j = 9 lands in [1, 0]. After j
            // = 80, i reaches 9, but the loop ends before any further write.
            for (int j = 0; j < 81; j++)
            {
                result[i, j % 9] = array[j];
                if (i < 9 && (j + 1) % 9 == 0)
                {
                    i++;
                }
            }
            return result;
        }

        public int[,] StringToTwoDimensionalArray(string input)
        {
            int[,] result = new int[9, 9];
            int index = 0;
            for (int row = 0; row < 9; row++)
            {
                for (int col = 0; col < 9; col++)
                {
                    result[row, col] = (int)char.GetNumericValue(input, index);
                    index += 1;
                }
            }
            return result;
        }

        public string TwoDimensionalArrayToString(int[,] solved)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < 9; i++)
            {
                for (int y = 0; y < 9; y++)
                {
                    stringBuilder.Append(solved[i, y]);
                }
            }

            return stringBuilder.ToString();
        }

        public bool AreAllNumbersFilled(int[,] array)
        {
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    if (array[i, j] == 0)
                        return false;
                }
            }
            return true;
        }

        public bool AreAllNumbersFilled(string solution)
        {
            // Checks text only: a '0' character counts as empty, and other non-digit characters do
            // not.
            return !solution.Contains("0");
        }

        public bool IsFilledCorrectly(string initial, string solution)
        {
            if (initial.Length == solution.Length && initial.Length == 81)
            {
                for (int i = 0; i < 81; i++)
                {
                    // A '0' in the puzzle is a free cell. Every other position must match the
                    // solution character for character, and both strings must be exactly 81 long.
                    if (initial[i] == '0')
                        continue;

                    if (initial[i] != solution[i])
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Pass i checks row i, column i and box i, so the nine passes cover all 27 units and stop
        /// at the first failure. The line buffer is fully overwritten before each check.
        /// </summary>
        public bool IsValid(string solution)
        {
            var array = StringToTwoDimensionalArray(solution);

            for (int i = 0; i < 9; i++)
            {
                int[] line = new int[9];
                for (int j = 0; j < 9; j++)
                {
                    line[j] = array[i, j];
                }

                if (!IsOneDimensionOk(line))
                {
                    return false;
                }

                for (int j = 0; j < 9; j++)
                {
                    line[j] = array[j, i];
                }

                if (!IsOneDimensionOk(line))
                {
                    return false;
                }

                for (int j = 0; j < 9; j++)
                {
                    // Box i starts at row i/3*3 and column i%3*3. For example, i = 5, j = 4 gives
                    // [4, 7] inside rows 3–5, columns 6–8.
                    line[j] = array[i / 3 * 3 + j / 3, i % 3 * 3 + j % 3];
                }

                if (!IsOneDimensionOk(line))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Nine values that contain every digit 1 to 9 must hold each exactly once, so a 0, a
        /// repeat or an out-of-range value fails.
        /// </summary>
        private bool IsOneDimensionOk(int[] array)
        {
            if (array.Length == 9)
            {
                for (int i = 0; i < 9; i++)
                {
                    if (!array.Contains(i + 1))
                        return false;
                }

                return true;
            }
            return false;
        }
    }
}
