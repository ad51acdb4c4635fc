/*
 * Checks the Sudoku core. Every difficulty must give a full, valid solution that agrees with its
 * givens, and harder levels must have fewer givens. The saved-game repository must replace a game
 * that is saved again under the same Id, and must drop it on delete.
 */
using System;
using System.Linq;
using RALTABEX.Sudoku.Core.Configurations;
using RALTABEX.Sudoku.Core.Enums;
using RALTABEX.Sudoku.Core.Models;
using RALTABEX.Sudoku.Core.Repository;
using RALTABEX.Sudoku.Core.Services;
using RALTABEX.Sudoku.Core.Solver;
using RALTABEX.Sudoku.Core.Solver.Helpers;
using Xunit;

namespace RALTABEX.Tests
{
    public class SudokuRulesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own preferences folder,
        /// and Dispose removes that folder again.
        /// </summary>
        readonly string _dataDir = TestData.UseFreshPreferences();
        readonly CommonSudokuOperationsService _operations = new CommonSudokuOperationsService();

        public void Dispose() => TestData.Delete(_dataDir);

        [Fact]
        public void EachDifficultyGivesASolvedPuzzleWithFewerGivensWhenHarder()
        {
            var provider = new SudokuProvider(new SudokuSolver(_operations));
            var games = new[] { provider.GetEasy(), provider.GetMedium(), provider.GetHard(), provider.GetExpert() };

            foreach (var game in games)
            {
                Assert.True(_operations.AreAllNumbersFilled(game.SolvedGame));
                Assert.True(_operations.IsValid(game.SolvedGame));
                Assert.True(_operations.IsFilledCorrectly(game.Initial, game.SolvedGame));
            }
            // Givens are the characters of the initial grid other than '0'. OrderByDescending
            // keeps equal values, so two difficulties with the same count still pass.
            var givens = games.Select(g => g.Initial.Count(c => c != '0')).ToArray();
            Assert.Equal(givens.OrderByDescending(g => g), givens);
            Assert.Equal(4, games.Select(g => g.Id).Distinct().Count());
            // Each row is the previous row shifted by one, so every row and column holds 1 to 9
            // once. The top-left box reads 1,2,3 / 2,3,4 / 3,4,5, so only the box rule can reject
            // this grid.
            Assert.False(_operations.IsValid(string.Concat(Enumerable.Range(0, 81).Select(i => (i / 9 + i % 9) % 9 + 1))));
        }

        [Fact]
        public void RepositoryReplacesAGameWithTheSameIdAndDeletesIt()
        {
            var repository = new SavedGameRepository(new Preferences());
            var id = Guid.NewGuid();
            repository.Save(new SavedGame { Id = id, TimeInMillis = 1 });
            repository.Save(new SavedGame { Id = Guid.NewGuid(), TimeInMillis = 2 });
            // This reuses the first Id with a new time and difficulty, so it must overwrite that
            // entry rather than add a third.
            repository.Save(new SavedGame { Id = id, TimeInMillis = 3, Difficulty = Difficulty.Hard });

            // The times are sorted first so the assertion does not depend on the order GetAll
            // returns.
            Assert.Equal(new long[] { 2, 3 }, repository.GetAll().Select(g => g.TimeInMillis).OrderBy(t => t));
            Assert.Equal(Difficulty.Hard, repository.GetAll().Single(g => g.Id == id).Difficulty);

            repository.Delete(id);
            Assert.Equal(new long[] { 2 }, repository.GetAll().Select(g => g.TimeInMillis));
        }
    }
}
