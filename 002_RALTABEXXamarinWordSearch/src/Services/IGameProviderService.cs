/*
 * Builds a character grid of the given dimensions from a set of words.
 */
using System;
using System.Collections.Generic;

namespace RALTABEX.Xamarin.WordSearch.Services
{
    public interface IGameProviderService
    {
        Char[,] Generate(int x, int y, IEnumerable<string> words);
    }
}
