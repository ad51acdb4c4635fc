using System;
using System.Collections.Generic;
using System.Linq;
using RALTABEX.Core.Extensions;
using RALTABEX.Xamarin.WordSearch.Resources.Words.Interfaces;

namespace RALTABEX.Xamarin.WordSearch.Services.Implementations
{
    /// <summary>
    /// Gives words from the word lists of one language: every class in this assembly that
    /// implements LanguageType is a list (a category).
    /// </summary>
    public abstract class WordsProviderServiceBase : IWordsProviderService
    {
        private readonly Random _random = new Random();

        protected abstract Type LanguageType { get; }

        private IEnumerable<IWordList> WordLists =>
            LanguageType.Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && LanguageType.IsAssignableFrom(t))
                .Select(t => (IWordList)Activator.CreateInstance(t));

        /// <summary>
        /// That many different random words of A to Z, each no longer than maxWordLength.
        /// </summary>
        public List<string> GetAllWords(int numberOfWords, int maxWordLength)
        {
            var words = WordLists
                .SelectMany(l => l.List)
                .Select(w => w.ToUpperInvariant())
                .Where(w => w.Length <= maxWordLength && w.All(c => c >= 'A' && c <= 'Z'))
                .Distinct()
                .ToList();
            words.Shuffle();
            return words.Take(numberOfWords).ToList();
        }

        public List<string> GetRandomCategory()
        {
            var lists = WordLists.ToList();
            return lists[_random.Next(lists.Count)].List.ToList();
        }
    }
}
