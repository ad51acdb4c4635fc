/*
 * Checks Word Search logic without the user interface. The word provider must return distinct,
 * upper-case words no longer than the given length. The path finder must follow the dragged
 * direction from a start cell and stop at the board edge. A generated board must hold every word
 * on a straight line.
 */
using System.Collections.Generic;
using System.Linq;
using RALTABEX.Xamarin.WordSearch.Services;
using RALTABEX.Xamarin.WordSearch.Services.Implementations;
using RALTABEX.Xamarin.WordSearch.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace RALTABEX.Tests
{
    public class WordSearchRulesTests
    {
        [Fact]
        public void WordsAreDistinctLettersWithinTheLength()
        {
            // The call asks for 9 words of at most 4 letters, as the assertions below require.
            var words = new EnglishWordsProviderService().GetAllWords(9, 4);

            Assert.Equal(9, words.Distinct().Count());
            Assert.All(words, w => Assert.Matches("^[A-Z]{1,4}$", w));
        }

        static CellViewModel[,] Board(int columns, int rows)
        {
            var cells = new CellViewModel[columns, rows];
            for (int x = 0; x < columns; x++)
                for (int y = 0; y < rows; y++)
                    cells[x, y] = new CellViewModel('A', x, y) { X = x * 10, Y = y * 10, Width = 10, Height = 10 };
            return cells;
        }

        [Fact]
        public void PathFollowsEachOfTheEightDirectionsAndStopsAtTheEdge()
        {
            var cells = Board(5, 4);
            var finder = new PathFinderService();
            var start = cells[2, 1];

            foreach (var (dx, dy) in new[] { (1, 0), (-1, 0), (0, 1), (0, -1), (1, 1), (-1, -1), (1, -1), (-1, 1) })
            {
                // This point is 100 units away in the direction, with a small offset, and far past
                // the edge. For (1,0) the path from (2,1) must be (2,1), (3,1), (4,1).
                var far = finder.FindNearestPath(cells, start, new Point(25 + dx * 100, 15 + dy * 100 + 3));
                var expected = Enumerable.Range(0, 5).Select(i => (2 + i * dx, 1 + i * dy))
                    .TakeWhile(p => p.Item1 >= 0 && p.Item1 < 5 && p.Item2 >= 0 && p.Item2 < 4);
                Assert.Equal(expected, far.Select(c => (c.IndexX, c.IndexY)));

                // This point falls inside the neighbouring cell, so the path is only the start and
                // that neighbour.
                var near = finder.FindNearestPath(cells, start, new Point(25 + dx * 10 + 2, 15 + dy * 10 - 1));
                Assert.Equal(new[] { (2, 1), (2 + dx, 1 + dy) }, near.Select(c => (c.IndexX, c.IndexY)));
            }
        }

        static bool HoldsInALine(char[,] board, string word)
        {
            for (int x = 0; x < board.GetLength(0); x++)
                for (int y = 0; y < board.GetLength(1); y++)
                    for (int dx = -1; dx <= 1; dx++)
                        for (int dy = -1; dy <= 1; dy++)
                            if ((dx != 0 || dy != 0) && Enumerable.Range(0, word.Length).All(i =>
                                    x + i * dx >= 0 && x + i * dx < board.GetLength(0) && y + i * dy >= 0 && y + i * dy < board.GetLength(1)
                                    && board[x + i * dx, y + i * dy] == word[i]))
                                return true;
            return false;
        }

        [Fact]
        public void AGeneratedBoardHoldsEveryWordOnAStraightLine()
        {
            const int columns = 16, rows = 14, count = 27, maxLength = 14;
            var wordsProvider = new EnglishWordsProviderService();
            List<string> words;
            char[,] board;
            // Generate returns null when the words cannot be placed, so the loop tries again with
            // new words until a board is produced.
            do
            {
                words = wordsProvider.GetAllWords(count, maxLength);
                board = new GameProviderService().Generate(columns, rows, words);
            } while (board == null);

            Assert.Equal(columns, board.GetLength(0));
            Assert.Equal(rows, board.GetLength(1));
            Assert.All(words, w => Assert.True(HoldsInALine(board, w), w));
            // Every cell, including any cell no word uses, must hold a letter from A to Z.
            Assert.All(board.Cast<char>(), c => Assert.InRange(c, 'A', 'Z'));
        }
    }
}
