/*
 * A source of words exposed as a list.
 */
using System.Collections.Generic;

namespace RALTABEX.Xamarin.WordSearch.Resources.Words.Interfaces
{
    public interface IWordList
    {
        public List<string> List { get; }
    }
}
