/*
 * The key-value storage the Sudoku core relies on: plain string values, all saved games as a
 * single string, and the selected theme.
 */
using RALTABEX.Sudoku.Core.Enums;

namespace RALTABEX.Sudoku.Core.Configurations
{
    public interface IPreferences
    {
        void AddValue(string key, string value);
        string Get(string key, string defaultValue);
        void SaveGames(string games);
        string LoadGames();
        void Remove(string key);
        void DeleteAllGames();
        bool ExistsGameSavedKey();
        Theme GetSelectedTheme();
        void SetSelectedTheme(Theme theme);
    }
}
