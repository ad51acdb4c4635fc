/*
 * Stores the saved games as one JSON array through IPreferences.SaveGames and LoadGames. Each
 * operation reads and deserializes the whole array, and each write replaces it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using RALTABEX.Sudoku.Core.Configurations;
using RALTABEX.Sudoku.Core.Models;

namespace RALTABEX.Sudoku.Core.Repository
{
    public interface ISavedGameRepository
    {
        void Save(SavedGame savedGame);
        void Delete(Guid id);
        IEnumerable<SavedGame> GetAll();
        bool IsAny();
    }

    /// <summary>
    /// Keeps the saved games as JSON in the preferences. Saving a game with an Id that is already
    /// stored replaces it.
    /// </summary>
    public class SavedGameRepository : ISavedGameRepository
    {
        private readonly IPreferences _preferences;

        public SavedGameRepository(IPreferences preferences)
        {
            _preferences = preferences ?? throw new ArgumentNullException(nameof(preferences));
        }

        public void Save(SavedGame savedGame)
        {
            // Any game with the same Id is dropped before the new one is added, which keeps Ids
            // unique and moves the saved game to the end of the list.
            var games = GetAll().Where(g => g.Id != savedGame.Id).ToList();
            games.Add(savedGame);
            _preferences.SaveGames(JsonConvert.SerializeObject(games));
        }

        public void Delete(Guid id)
        {
            // Deleting an unknown Id rewrites the same list.
            _preferences.SaveGames(JsonConvert.SerializeObject(GetAll().Where(g => g.Id != id).ToList()));
        }

        public IEnumerable<SavedGame> GetAll()
        {
            var json = _preferences.LoadGames();
            // Null or empty storage, as before any save, yields an empty list instead of being
            // deserialized.
            return string.IsNullOrEmpty(json) ? new List<SavedGame>() : JsonConvert.DeserializeObject<List<SavedGame>>(json);
        }

        public bool IsAny()
        {
            return GetAll().Any();
        }
    }
}
