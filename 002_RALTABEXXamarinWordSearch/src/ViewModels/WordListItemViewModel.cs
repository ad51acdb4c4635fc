/*
 * Holds one entry of the word list: the word text, whether it has been found, and its font size,
 * each raising a change notification only when the value differs. WordListGridViewModel reassigns
 * Word and WasWordAlreadySelected in place when reordering found words.
 */
using RALTABEX.Core.MVVM;
using System;
using Xamarin.Essentials;

namespace RALTABEX.Xamarin.WordSearch.ViewModels
{
    public class WordListItemViewModel : ViewModelBase
    {
        public WordListItemViewModel(string word)
        {
            Word = word;
        }

        private string _word;
        public string Word
        {
            get { return _word; }
            set
            {
                // Ordinal comparison, so a change in letter case alone still raises a
                // notification.
                if (string.Equals(_word, value, StringComparison.Ordinal)) 
                    return;

                _word = value;
                NotifyPropertyChanged(nameof(Word));
            }
        }

        private bool _wasWordAlreadySelected;
        public bool WasWordAlreadySelected
        {
            get { return _wasWordAlreadySelected; }
            set
            {
                if (_wasWordAlreadySelected == value) 
                    return;

                _wasWordAlreadySelected = value;
                NotifyPropertyChanged(nameof(WasWordAlreadySelected));
            }
        }

        private double _fontSize;
        
        public double FontSize 
        {
            get { return _fontSize; }
            set
            {
                // Exact double comparison; any difference, however small, raises a notification.
                if (_fontSize == value) 
                    return;

                _fontSize = value;
                NotifyPropertyChanged(nameof(FontSize));
            }
        }

        /// <summary>
        /// Computed on each read from Xamarin.Essentials device info and never raises a change
        /// notification.
        /// </summary>
        public bool IsAndroidPlatform => DeviceInfo.Platform == DevicePlatform.Android;
    }
}
