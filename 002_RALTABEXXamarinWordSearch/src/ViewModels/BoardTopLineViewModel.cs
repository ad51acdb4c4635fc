/*
 * Holds the state of the line above the board: the letters being selected right now and a
 * found/total word counter exposed as LabelText.
 */
using System;
using RALTABEX.Core.MVVM;

namespace RALTABEX.Xamarin.WordSearch.ViewModels
{
    public class BoardTopLineViewModel : ViewModelBase
    {
        private string _selectedChars;
        private int _numberOfAllWords;
        private int _numberOfSelectedWords;

        public string SelectedChars
        {
            get
            {
                return _selectedChars;
            }

            set
            {
                // Ordinal comparison, so a change in letter case still counts as a change and
                // raises a notification.
                if (string.Equals(_selectedChars, value, StringComparison.Ordinal))
                {
                    return;
                }

                _selectedChars = value;

                NotifyPropertyChanged();
            }
        }

        public int NumberOfAllWords
        {
            get
            {
                return _numberOfAllWords;
            }

            set
            {
                if (_numberOfAllWords == value)
                {
                    return;
                }

                _numberOfAllWords = value;

                // LabelText has no setter, so each count setter raises its notification
                // explicitly; for example, 3 selected of 10 shows "3 / 10".
                NotifyPropertyChanged(nameof(LabelText));

                NotifyPropertyChanged();
            }
        }

        public int NumberOfSelectedWords
        {
            get
            {
                return _numberOfSelectedWords;
            }

            set
            {
                if (_numberOfSelectedWords == value)
                {
                    return;
                }

                _numberOfSelectedWords = value;

                NotifyPropertyChanged(nameof(LabelText));

                NotifyPropertyChanged();
            }
        }

        public string LabelText
        {
            get
            {
                return $"{NumberOfSelectedWords} / {NumberOfAllWords}";
            }
        }
    }
}
