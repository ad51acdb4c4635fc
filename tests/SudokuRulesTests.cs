using System;
using System.Linq;
using RALTABEX.PuzzleSudoku.Core.CustomEventArgs;
using RALTABEX.PuzzleSudoku.Core.Services.Implementations;
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Sudoku.Core.Configurations;
using RALTABEX.Sudoku.Core.Enums;
using RALTABEX.Sudoku.Core.Models;
using RALTABEX.Sudoku.Core.Repository;
using RALTABEX.Sudoku.Core.Services;
using RALTABEX.Sudoku.Core.Solver;
using RALTABEX.Sudoku.Core.Solver.Helpers;
using RALTABEX.Sudoku.Helpers;
using Xunit;

namespace RALTABEX.Tests
{
    public class SudokuRulesTests : IDisposable
    {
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
            var givens = games.Select(g => g.Initial.Count(c => c != '0')).ToArray();
            Assert.Equal(givens.OrderByDescending(g => g), givens);
            Assert.Equal(4, games.Select(g => g.Id).Distinct().Count());
        }

        [Fact]
        public void RepositoryReplacesAGameWithTheSameIdAndDeletesIt()
        {
            var repository = new SavedGameRepository(new Preferences());
            var id = Guid.NewGuid();
            repository.Save(new SavedGame { Id = id, TimeInMillis = 1 });
            repository.Save(new SavedGame { Id = Guid.NewGuid(), TimeInMillis = 2 });
            repository.Save(new SavedGame { Id = id, TimeInMillis = 3, Difficulty = Difficulty.Hard });

            Assert.Equal(new long[] { 2, 3 }, repository.GetAll().Select(g => g.TimeInMillis).OrderBy(t => t));
            Assert.Equal(Difficulty.Hard, repository.GetAll().Single(g => g.Id == id).Difficulty);

            repository.Delete(id);
            Assert.Equal(new long[] { 2 }, repository.GetAll().Select(g => g.TimeInMillis));
        }

        BoardViewModel NewBoard(string initial, string solution)
        {
            var board = new BoardViewModel(new UndoService(), new Validator(), _operations);
            board.SetMultiselectObject(new MultiselectObject());
            board.Sudoku = new SudokuViewModel(initial, solution, Guid.NewGuid());
            return board;
        }

        static void Enter(BoardViewModel board, int index, int number)
        {
            board.Cells[index].OnNumberClickCommand.Execute(null);
            board.NumberInserted(null, new NumberSelectionEventArgs(number));
        }

        [Fact]
        public void AWrongNumberIsFlaggedAndACorrectLastNumberFinishesTheGame()
        {
            var solution = new SudokuProvider(new SudokuSolver(_operations)).GetEasy().SolvedGame;
            var initial = "00" + solution.Substring(2);
            var board = NewBoard(initial, solution);
            EndGameEventArgs finished = null;
            board.GameFinished += (s, e) => finished = e;

            Enter(board, 0, solution[0] == '9' ? 1 : solution[0] - '0' + 1);
            Assert.Equal(new[] { 0 }, board.IndexesWithError);

            Enter(board, 0, solution[0] - '0');
            Assert.Empty(board.IndexesWithError);
            Assert.Null(finished);

            Enter(board, 1, solution[1] - '0');
            Assert.True(finished.IsGameFinishedProperly);
        }

        [Fact]
        public void SavedStateWithValuesAndHintsRestoresIntoANewBoard()
        {
            var game = new SudokuProvider(new SudokuSolver(_operations)).GetMedium();
            var board = NewBoard(game.Initial, game.SolvedGame);
            var empty = board.Cells.Where(c => !c.IsOriginal).Select(c => c.Index).Take(2).ToArray();
            Enter(board, empty[0], 4);
            board.Cells[empty[1]].OnNumberClickCommand.Execute(null);
            board.HintClicked(null, new HintEventArgs(2));
            board.HintClicked(null, new HintEventArgs(7));

            var restored = NewBoard(game.Initial, game.SolvedGame);
            restored.FillCurrentState(board.GetPersistentModel().ToString());

            Assert.Equal(board.GetModel(), restored.GetModel());
            Assert.Equal(new[] { 2, 7 }, restored.Cells[empty[1]].Hints.Where(h => h.IsHintFilled).Select(h => h.Number));
        }
    }
}
