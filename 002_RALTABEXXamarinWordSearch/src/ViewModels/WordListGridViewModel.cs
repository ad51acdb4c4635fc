/*
 * Keeps the word list for a puzzle and tracks which words have been found. The list is built from
 * a List<string> handed to Initialized, with one item per word. When a word is found, its entry
 * moves to the end and is marked selected while the unselected words shift up, so unselected words
 * stay in front in their original order. Helper queries report whether a word is still open, how
 * many have been found, and whether all are done.
 */
using RALTABEX.Core.MVVM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RALTABEX.Xamarin.WordSearch.ViewModels
{
    public class WordListGridViewModel : ViewModelBase
    {
        private ObservableCollection<WordListItemViewModel> _wordListItems;

        public ObservableCollection<WordListItemViewModel> WordListItems
        {
            get { return _wordListItems; }
            set
            {
                if (Equals(WordListItems, value))
                {
                    return;
                }

                _wordListItems = value;
                NotifyPropertyChanged(nameof(WordListItems));
            }
        }

        /// <summary>
        /// Input of any other type, or null, is ignored and leaves the current list untouched,
        /// which stays null until a valid list arrives.
        /// </summary>
        public override void Initialized(object words)
        {
            if (words != null)
            {
                if (words is List<string> wordList)
                {
                    WordListItems = Initialize(wordList);
                }
            }
        }

        /// <summary>
        /// Matching ignores case and skips entries already found, so selecting the same word twice
        /// changes nothing the second time.
        /// </summary>
        public void WordSelected(string word)
        {
            if (!string.IsNullOrWhiteSpace(word))
            {
                var foundValidWord = WordListItems.FirstOrDefault(x => !x.WasWordAlreadySelected && x.Word.Equals(word, StringComparison.OrdinalIgnoreCase));
                if (foundValidWord != null)
                {
                    SwapSelectedWithUnselected(foundValidWord);
                }
            }
        }

        /// <summary>
        /// Values are shifted between the existing items instead of items being moved, so the
        /// collection raises only per-item property changes. Example: [A, B, C*, D*] with B
        /// selected becomes [A, C*, D*, B*]; each later value moves up one slot and B goes to the
        /// last slot marked found.
        /// </summary>
        private void SwapSelectedWithUnselected(WordListItemViewModel selectedWord)
        {
            var temp = selectedWord.Word;
            var selectedIndex = WordListItems.IndexOf(selectedWord);
            for (var i = selectedIndex; i < WordListItems.Count - 1; i++)
            {
                var move = WordListItems[i];
                move.Word = WordListItems[i + 1].Word;
                move.WasWordAlreadySelected = WordListItems[i + 1].WasWordAlreadySelected;
            }

            WordListItems[WordListItems.Count - 1].Word = temp;
            WordListItems[WordListItems.Count - 1].WasWordAlreadySelected = true;
        }

        /// <summary>
        /// Uses the same case-insensitive, unselected-only match as WordSelected; a null word
        /// matches nothing, so the result is false.
        /// </summary>
        public bool IsWordUnselected(string word)
        {            
            return WordListItems.FirstOrDefault(
                    x => !x.WasWordAlreadySelected && x.Word.Equals(word, StringComparison.OrdinalIgnoreCase))
                != null;
        }

        public int GetSelectedWordsCount()
        {
            return WordListItems.Count(x => x.WasWordAlreadySelected);
        }

        /// <summary>
        /// For an empty list, All returns true, so a list with no words counts as complete.
        /// </summary>
        public bool AreAllWordsSelected()
        {
            return WordListItems.All(x => x.WasWordAlreadySelected);
        }

        private ObservableCollection<WordListItemViewModel> Initialize(List<string> wordList)
        {
            var wordListItems = new List<WordListItemViewModel>();
            foreach (var word in wordList)
            {
                wordListItems.Add(new WordListItemViewModel(word));
            }
            return new ObservableCollection<WordListItemViewModel>(wordListItems);
        }
    }
}
