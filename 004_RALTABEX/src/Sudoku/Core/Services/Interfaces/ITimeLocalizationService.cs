/*
 * Declares turning a TimeSpan into a last-modified display string.
 */
using System;

namespace RALTABEX.Sudoku.Core.Services.Interfaces
{
    public interface ITimeLocalizationService
    {
        string CreateLastModifiedString(TimeSpan timeSpan);
    }
}
