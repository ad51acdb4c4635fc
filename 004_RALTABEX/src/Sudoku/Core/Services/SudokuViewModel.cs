using System;
using System.Linq;
using RALTABEX.Sudoku.Core.Models;

namespace RALTABEX.Sudoku.Core.Services
{
    /// <summary>
    /// A puzzle to play: its givens (81 digits, 0 for a blank) and its solution.
    /// </summary>
    public class SudokuViewModel
    {
        public SudokuViewModel(string initial, string solvedGame, Guid id)
        {
            Initial = initial;
            SolvedGame = solvedGame;
            Id = id;
        }

        public Guid Id { get; }
        public string Initial { get; }
        public string SolvedGame { get; }

        public int[] GetSolvedGameInArray()
        {
            return SolvedGame.Select(c => (int)char.GetNumericValue(c)).ToArray();
        }
    }

    /// <summary>
    /// A saved puzzle resumed: the player's cells and the time already played come with it.
    /// </summary>
    public class SavedSudokuViewModel : SudokuViewModel
    {
        public SavedSudokuViewModel(SavedGame savedGame, string solvedGame, Guid id)
            : base(savedGame.InitialGame, solvedGame, id)
        {
            CurrentGame = savedGame.CurrentGame;
            TimeInMillis = savedGame.TimeInMillis;
        }

        public string CurrentGame { get; }
        public long TimeInMillis { get; }
    }
}
