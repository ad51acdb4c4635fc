using System;
using RALTABEX.Sudoku.Core.Enums;

namespace RALTABEX.Sudoku.Core.Models
{
    /// <summary>
    /// A game as it is stored: the puzzle, the player's cells (value and hints of each cell,
    /// separated by ';'), its difficulty, the time played and when it was saved (UTC ticks).
    /// </summary>
    public class SavedGame
    {
        public Guid Id { get; set; }
        public string InitialGame { get; set; }
        public string CurrentGame { get; set; }
        public Difficulty Difficulty { get; set; }
        public long TimeInMillis { get; set; }
        public long LastModified { get; set; }
    }
}
