/*
 * Checks that the solver turns an 81-digit puzzle, with 0 for an empty cell, into its known
 * solution and returns a solved grid unchanged.
 */
using RALTABEX.Sudoku.Core.Solver;
using RALTABEX.Sudoku.Core.Solver.Helpers;
using Xunit;

namespace RALTABEX.Tests
{
    public class SolverTests
    {
        const string Puzzle = "530070000600195000098000060800060003400803001700020006060000280000419005000080079";
        const string Solution = "534678912672195348198342567859761423426853791713924856961537284287419635345286179";

        readonly ISudokuSolver _solver = new SudokuSolver(new CommonSudokuOperationsService());

        [Fact]
        public void SolvesAPuzzleToItsOneSolution()
        {
            Assert.Equal(Solution, _solver.Solve(Puzzle));
        }

        [Fact]
        public void LeavesASolvedGridAsItIs()
        {
            Assert.Equal(Solution, _solver.Solve(Solution));
        }
    }
}
