/*
 * Display data for one saved game, produced by the converter in SavedGamesService.GetAll: text for
 * difficulty and times, the stored game, and a thumbnail board.
 */
using RALTABEX.Sudoku.Core.Models;
using RALTABEX.Sudoku.ViewModels;

namespace RALTABEX.Sudoku.Models
{
    public class SavedGameModel
    {
        public string DifficultyName { get; set; }
        public string TotalTime { get; set; }
        public string FinishedTime { get; set; }
        public SavedGame SavedGame { get; set; }
        public ThumbnailBoardViewModel ThumbnailBoardViewModel { get; set; }
    }
}
