/*
 * Loads the puzzles of each difficulty from embedded text resources and pairs a randomly picked
 * one with its solution from ISudokuSolver, under a new Guid. Each request reads the resource file
 * again.
 */
using System;
using System.IO;
using System.Linq;
using RALTABEX.Sudoku.Core.Enums;
using RALTABEX.Sudoku.Core.Solver;

namespace RALTABEX.Sudoku.Core.Services
{
    public interface ISudokuProvider
    {
        SudokuViewModel GetEasy();
        SudokuViewModel GetMedium();
        SudokuViewModel GetHard();
        SudokuViewModel GetExpert();
    }

    /// <summary>
    /// Gives a random puzzle of a difficulty from the embedded Resources/Puzzles/{difficulty}.txt
    /// (one puzzle a line), solved by the solver.
    /// </summary>
    public class SudokuProvider : ISudokuProvider
    {
        private readonly ISudokuSolver _sudokuSolver;
        private readonly Random _random = new Random();

        public SudokuProvider(ISudokuSolver sudokuSolver)
        {
            _sudokuSolver = sudokuSolver ?? throw new ArgumentNullException(nameof(sudokuSolver));
        }

        public SudokuViewModel GetEasy() => Get(Difficulty.Easy);
        public SudokuViewModel GetMedium() => Get(Difficulty.Medium);
        public SudokuViewModel GetHard() => Get(Difficulty.Hard);
        public SudokuViewModel GetExpert() => Get(Difficulty.Expert);

        private SudokuViewModel Get(Difficulty difficulty)
        {
            var assembly = typeof(SudokuProvider).Assembly;
            string[] puzzles;
            // The difficulty's enum name completes the resource name; for example, Difficulty.Hard
            // reads RALTABEX.Sudoku.Resources.Puzzles.Hard.txt.
            using (var stream = assembly.GetManifestResourceStream($"RALTABEX.Sudoku.Resources.Puzzles.{difficulty}.txt"))
            using (var reader = new StreamReader(stream))
            {
                // Trim removes the trailing '\r' of Windows line ends. Only lines of exactly 81
                // characters, one per cell, count as puzzles.
                puzzles = reader.ReadToEnd().Split('\n').Select(l => l.Trim()).Where(l => l.Length == 81).ToArray();
            }

            var initial = puzzles[_random.Next(puzzles.Length)];
            // The solver gets the same string as the givens, and every puzzle gets a new Id.
            return new SudokuViewModel(initial, _sudokuSolver.Solve(initial), Guid.NewGuid());
        }
    }
}
