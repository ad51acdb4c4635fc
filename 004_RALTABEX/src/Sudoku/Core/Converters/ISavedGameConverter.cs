/*
 * Declares a mapping from a SavedGame to a SavedGameModel.
 */
using RALTABEX.Sudoku.Core.Models;
using RALTABEX.Sudoku.Models;

namespace RALTABEX.Sudoku.Core.Converters
{
    public interface ISavedGameConverter
    {
        SavedGameModel Convert(SavedGame savedGame);
    }
}
