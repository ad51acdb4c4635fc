/*
 * Turns a stored saved game into a display model with a localized difficulty name, elapsed play
 * time, a relative "last modified" string and a thumbnail board. Convert is the only entry point;
 * the two private helpers build the thumbnail and the relative time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using RALTABEX.Sudoku.Core.Models;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Models;
using RALTABEX.Sudoku.ViewModels;

namespace RALTABEX.Sudoku.Core.Converters
{
    public class SavedGameConverter : ISavedGameConverter
    {
        private readonly ITimeLocalizationService _localizationService;
        private readonly IResourceReaderService _resourceReaderService;

        public SavedGameConverter(ITimeLocalizationService localizationService, IResourceReaderService resourceReaderService)
        {
            _localizationService = localizationService ?? throw new ArgumentNullException(nameof(localizationService));
            _resourceReaderService = resourceReaderService ?? throw new ArgumentNullException(nameof(resourceReaderService));
        }

        public SavedGameModel Convert(SavedGame savedGame)
        {
            var time = TimeSpan.FromMilliseconds(savedGame.TimeInMillis);
            // Example: 3723000 ms gives 1 h 2 min 3 s, shown as "01:02:03".
            var totalTime = $"{time.Hours:00}:{time.Minutes:00}:{time.Seconds:00}";
            return new SavedGameModel
            {
                DifficultyName = _resourceReaderService.Get(savedGame.Difficulty.ToString()),
                TotalTime = totalTime,
                FinishedTime = CreateLastModifiedString(savedGame.LastModified),
                SavedGame = savedGame,
                ThumbnailBoardViewModel = CreateThumbnailBoardViewModel(savedGame.CurrentGame)
            };
        }

        /// <summary>
        /// Requires at least 81 semicolon-separated fields; fewer raises an index error.
        /// </summary>
        private ThumbnailBoardViewModel CreateThumbnailBoardViewModel(string currentGame)
        {
            var cells = new List<string>(81);
            var numbers = currentGame.Split(';');
            for (int i = 0; i < 81; i++)
            {
                // Only the first character of each field is used, so a field like "5x" shows as
                // "5".
                var num = numbers[i].FirstOrDefault();

                // A zero marks an empty cell and is shown as blank.
                var value = num == '0' ? string.Empty : num.ToString();

                cells.Add(value);
            }

            return new ThumbnailBoardViewModel { Cells = new ObservableCollection<string>(cells), };
        }

        private string CreateLastModifiedString(long lastModified)
        {
            // LastModified is treated as UTC ticks; the difference from now is the elapsed time
            // passed to the localization service.
            return _localizationService.CreateLastModifiedString(new TimeSpan(DateTime.UtcNow.Ticks - lastModified));
        }
    }
}
