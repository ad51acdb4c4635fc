/*
 * Supplies words, either a count of words capped in length or the list for a random category.
 */
using System.Collections.Generic;

namespace RALTABEX.Xamarin.WordSearch.Services
{
    public interface IWordsProviderService
    {
        List<string> GetAllWords(int numberOfWords, int maxWordLength);
        List<string> GetRandomCategory();
    }
}
