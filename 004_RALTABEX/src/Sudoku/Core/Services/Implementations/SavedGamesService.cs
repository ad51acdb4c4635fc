/*
 * Sits between callers and the saved-game repository. GetAll turns each stored SavedGame into a
 * SavedGameModel through the converter and logs failures instead of throwing. Deleting, saving and
 * checking for any saved game pass straight to the repository.
 */
using System;
using System.Collections.Generic;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Core.Converters;
using RALTABEX.Sudoku.Core.Models;
using RALTABEX.Sudoku.Core.Repository;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Models;

namespace RALTABEX.Sudoku.Core.Services.Implementations
{
    public class SavedGamesService : ISavedGamesService
    {
        private readonly ISavedGameRepository _savedGameRepository;
        private readonly ISavedGameConverter _savedGameConverter;
        private readonly ILoggerService _loggerService;

        /// <summary>
        /// All three dependencies are required; any null one throws ArgumentNullException at
        /// construction.
        /// </summary>
        public SavedGamesService(ISavedGameRepository savedGameRepository, ISavedGameConverter savedGameConverter, ILoggerService loggerService)
        {
            _savedGameRepository = savedGameRepository ?? throw new ArgumentNullException(nameof(savedGameRepository));
            _savedGameConverter = savedGameConverter ?? throw new ArgumentNullException(nameof(savedGameConverter));
            _loggerService = loggerService ?? throw new ArgumentNullException(nameof(loggerService));
        }

        /// <summary>
        /// Unlike GetAll, this and the other pass-through methods catch nothing, so repository
        /// exceptions reach the caller.
        /// </summary>
        public void Delete(Guid id)
        {
            _savedGameRepository.Delete(id);
        }

        public IEnumerable<SavedGameModel> GetAll()
        {
            // Created before the try so the method always returns a list, never null.
            var result = new List<SavedGameModel>();
            // Any failure is logged as a warning and swallowed. A game that fails to convert is
            // left out, and the games after it are still returned.
            try
            {
                // If the repository throws here, or while its items are enumerated, the outer
                // catch keeps what was built so far; a failure while fetching the fourth item
                // returns the first three converted games.
                var savedGames = _savedGameRepository.GetAll();
                foreach (var item in savedGames)
                {
                    try
                    {
                        result.Add(_savedGameConverter.Convert(item));
                    }
                    catch (Exception ex)
                    {
                        _loggerService.Warn(ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                _loggerService.Warn(ex.ToString());
            }

            return result;
        }

        public bool IsAnyGameSaved()
        {
            return _savedGameRepository.IsAny();
        }

        public void Save(SavedGame savedGame)
        {
            _savedGameRepository.Save(savedGame);
        }
    }
}
