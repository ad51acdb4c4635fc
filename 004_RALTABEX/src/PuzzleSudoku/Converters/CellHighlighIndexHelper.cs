/*
 * Builds, on first use, a table that maps each of the 81 board indexes (row-major, nine per row)
 * to the indexes sharing its row followed by those sharing its column, so a converter can test
 * whether a cell lies in the selected cell's lines. Row ends are found by walking to a multiple of
 * nine and to an index whose remainder is eight. Column ends are found by stepping nine at a time
 * to the top or the last row.
 */
using System.Collections.Generic;

namespace RALTABEX.PuzzleSudoku.Converters
{
    public static class CellHighlighIndexHelper
    {
        private static Dictionary<int, List<int>> _indexes;

        public static Dictionary<int, List<int>> Indexes
        {
            get
            {
                // Built once and then reused for every lookup.
                if (_indexes == null)
                {
                    _indexes = CreateIndexes();
                }
                return _indexes;
            }
        }

        private static Dictionary<int, List<int>> CreateIndexes()
        {
            var indexes = new Dictionary<int, List<int>>(81);
            for (int i = 0; i < 81; i++)
            {
                indexes.Add(i, GetHighlightedIndexes(i));
            }
            return indexes;
        }

        private static List<int> GetHighlightedIndexes(int index)
        {
            var indexes = GetHighlightedRowIndexes(index);
            // For index 20 the row part is 18–26 and the column part is 2, 11, …, 74, giving 18
            // entries in all.
            indexes.AddRange(GetHighlightedColumnIndexes(index));
            return indexes;
        }

        private static List<int> GetHighlightedRowIndexes(int index)
        {
            int leftBorder = GetLeftBorder(index);
            int rightBorder = GetRightBorder(index);

            List<int> indexes = new List<int>(9);
            for (int i = leftBorder; i <= rightBorder; i++)
            {
                indexes.Add(i);
            }
            return indexes;
        }

        private static int GetRightBorder(int index)
        {
            for (; index <= 81; index++)
            {
                if (index % 9 == 8)
                {
                    return index;
                }
            }
            return 81;
        }

        private static int GetLeftBorder(int index)
        {
            for (; index > 0; index--)
            {
                if (index % 9 == 0)
                {
                    return index;
                }
            }
            return 0;
        }

        private static List<int> GetHighlightedColumnIndexes(int index)
        {
            int upperBorder = GetTopBorder(index);
            int bottomBorder = GetBottomBorder(index);
            List<int> indexes = new List<int>(9);

            for (int i = upperBorder; i <= bottomBorder; i += 9)
            {
                indexes.Add(i);
            }
            return indexes;
        }

        private static int GetBottomBorder(int index)
        {
            // 72 is the first index of the last row; stepping by nine from any index below 81
            // reaches it, so 20 stops at 74.
            int bottomSentinel = 72;
            for (; index < 81; index += 9)
            {                                         
                if (index >= bottomSentinel)
                {
                    return index;
                }
            }
            return index;
        }

        private static int GetTopBorder(int index)
        {
            // Stops at the first value below nine, the top row; index 0 skips the loop and returns
            // 0.
            for (; index > 0; index -= 9)
            {
                if (index < 9)
                {
                    return index;
                }
            }
            return index;
        }
    }
}
