/*
 * Turns an elapsed TimeSpan into a localized "time ago" phrase. CreateLastModifiedString picks the
 * largest unit reached (days, then hours, then minutes) and passes that unit's whole count, with a
 * singular or plural resource key, to CreateString. CreateString fills both placeholders of the
 * shared "BeforeTime" template, and all text comes from the injected resource reader.
 */
using RALTABEX.Sudoku.Core.Services.Interfaces;

using System;

namespace RALTABEX.Sudoku.Core.Services.Implementations
{
    public class TimeLocalizationService : ITimeLocalizationService
    {
        private const string NumberStringForReplace = "{%number%}";
        private const string TimeStringForReplace = "{%time%}";

        private readonly IResourceReaderService _resourceReaderService;

        public TimeLocalizationService(IResourceReaderService resourceReaderService)
        {
            _resourceReaderService = resourceReaderService ?? throw new ArgumentNullException(nameof(resourceReaderService));
        }

        public string CreateLastModifiedString(TimeSpan timeSpan)
        {
            // Checks run from the largest unit down, so the first match wins; e.g. 2.5 days gives
            // Days = 2 with the plural key.
            if (timeSpan.TotalDays >= 2)
            {
                return CreateString(timeSpan.Days, "Days");
            }

            if (timeSpan.TotalDays >= 1)
            {
                return CreateString(timeSpan.Days, "Day");
            }

            if (timeSpan.TotalHours >= 2)
            {
                return CreateString(timeSpan.Hours, "Hours");
            }

            if (timeSpan.TotalHours >= 1)
            {
                return CreateString(timeSpan.Hours, "Hour");
            }

            if (timeSpan.TotalMinutes >= 2)
            {
                return CreateString(timeSpan.Minutes, "Minutes");
            }

            // Anything under two minutes, including zero or negative spans, gets this fixed text;
            // e.g. 119 seconds lands here.
            return _resourceReaderService.Get("MinuteAgo");
        }

        private string CreateString(int number, string timeIntervalLocalizationKey)
        {
            var beforeText = _resourceReaderService.Get("BeforeTime");
            var timeText = _resourceReaderService.Get(timeIntervalLocalizationKey);

            // The count replaces the number placeholder first, then the unit text replaces the
            // time placeholder; e.g. 3 and the "Hours" text.
            return beforeText.Replace(NumberStringForReplace, number.ToString()).Replace(TimeStringForReplace, timeText);
        }
    }
}
