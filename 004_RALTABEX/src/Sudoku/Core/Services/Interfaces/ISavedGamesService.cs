/*
 * Declares storage for saved games: saving takes a SavedGame, listing returns SavedGameModel
 * items, and deletion works by Guid.
 */
using RALTABEX.Sudoku.Core.Models;
using RALTABEX.Sudoku.Models;
using System;
using System.Collections.Generic;

namespace RALTABEX.Sudoku.Core.Services.Interfaces
{
    public interface ISavedGamesService
    {
        void Save(SavedGame savedGameFullModel);
        void Delete(Guid id);
        IEnumerable<SavedGameModel> GetAll();
        bool IsAnyGameSaved();
    }
}
