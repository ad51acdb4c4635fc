/*
 * Supplies a string-to-string dictionary through the read-only GetDictionary property.
 */
using System.Collections.Generic;

namespace RALTABEX.Sudoku.Resources.Localizations
{
    public interface ILocalization
    {
        Dictionary<string, string> GetDictionary { get; }
    }
}
