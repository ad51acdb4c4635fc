/*
 * Pairs a selected word with the board line drawn over it.
 */
using System;
using RALTABEX.Xamarin.WordSearch.Models;

namespace RALTABEX.Xamarin.WordSearch.CustomEventArgs
{
    public class WordSelectedEventArgs : EventArgs
    {
        public string Word { get; set; }

        public BoardLine BoardLine { get; set; }
    }
}
