/*
 * Solves a puzzle given as an 81-character digit string, with 0 for empty cells. The deduction
 * solver fills the forced cells first. If any 0 is left, the partly filled grid goes as a string
 * to the backtracking SudokuSolver2, and its result is returned, or null if it finds none.
 */
using RALTABEX.Sudoku.Core.Solver.Helpers;
using System;

namespace RALTABEX.Sudoku.Core.Solver
{
    public interface ISudokuSolver
    {
        string Solve(string initialGame);
    }

    public class SudokuSolver : ISudokuSolver
    {
        readonly ICommonSudokuOperationsService _commonSudokuOperationsService;

        public SudokuSolver(ICommonSudokuOperationsService commonSudokuOperationsService)
        {
            // A null service fails here rather than on the first Solve.
            _commonSudokuOperationsService = commonSudokuOperationsService ?? throw new ArgumentNullException(nameof(commonSudokuOperationsService));
        }

        public string Solve(string initialGame)
        {
            int[,] array = _commonSudokuOperationsService.StringToTwoDimensionalArray(initialGame);
            return Solve(array);
        }
        
        private string Solve(int[,] initialGame)
        {
            int[,] solved = OldSolverSolve(initialGame);

            if (_commonSudokuOperationsService.AreAllNumbersFilled(solved))
            {
                return _commonSudokuOperationsService.TwoDimensionalArrayToString(solved);
            }
            else
            {
                return SudokuSolver2.Solve(
                    _commonSudokuOperationsService.TwoDimensionalArrayToString(solved));
            }
        }

        private int[,] OldSolverSolve(int[,] initialGame)
        {
            // A new solver is created per call because it keeps its grid and masks in fields.
            return new SudokuOriginalSolver().Solve(initialGame);
        }
    }
}
