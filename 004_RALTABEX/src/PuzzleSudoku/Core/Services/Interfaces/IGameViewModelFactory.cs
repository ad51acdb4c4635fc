using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Sudoku.Core.Enums;

namespace RALTABEX.PuzzleSudoku.Core.Services.Interfaces
{ 
    /// <summary>
    /// Interface for game view model
    /// </summary>
    public interface IGameViewModelFactory
    {
        /// <summary>
        /// Creates game view model instance by difficulty parameter
        /// </summary>
        /// <param name="difficulty">Game difficulty</param>
        /// <returns>Created game view model instance</returns>
        GameViewModel Create(Difficulty difficulty);

        /// <summary>
        /// Creates game view model instance by difficulty parameter
        /// </summary>
        /// <param name="difficulty">Game difficulty</param>
        /// <param name="parameter">Parameter for view model</param>
        /// <returns>Created game view model instance</returns>
        GameViewModel Create(Difficulty difficulty, object parameter);
    }
}
