/*
 * Lays out word view models as a grid of WordListItemView cells and sizes their font so the widest
 * word fits. Assigning the bindable WordListItems triggers the change callback, which builds one
 * view per item and places them row by row: three columns in portrait, one in landscape. Only the
 * last placed view listens for SizeChanged. When it is sized, the handler computes one font size
 * from that view's width and height and writes it to every item's FontSize, so all words share the
 * same size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALTABEX.Xamarin.WordSearch.Configurations;
using RALTABEX.Xamarin.WordSearch.Models;
using RALTABEX.Xamarin.WordSearch.ViewModels;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WordListGrid : Grid
    {
        /// <summary>
        /// The property-changed callback rebuilds the children whenever a non-null list is
        /// assigned. A null value leaves the current views in place.
        /// </summary>
        public static readonly BindableProperty WordListItemsProperty = BindableProperty.Create(nameof(WordListItems),
            typeof(IEnumerable<WordListItemViewModel>), typeof(WordListGrid), null, BindingMode.OneWay, null, null,
            (bindable, oldValue, newValue) => OnWordListBindingPropertyChanging(bindable, newValue));

        private const int LandscapeColumnsCount = 1;
        private const int PortraitColumnsCount = 3;

        public WordListGrid()
        {
            InitializeComponent();
        }

        public IEnumerable<WordListItemViewModel> WordListItems
        {
            get => (IEnumerable<WordListItemViewModel>)GetValue(WordListItemsProperty);
            set
            {
                if (Equals(WordListItems, value))
                    return;

                SetValue(WordListItemsProperty, value);
                OnPropertyChanged(nameof(WordListItems));
            }
        }

        private static void OnWordListBindingPropertyChanging(BindableObject bindable, object newValue)
        {
            if (newValue != null && newValue is IEnumerable<WordListItemViewModel> wordList && bindable != null &&
               bindable is WordListGrid wordListGrid)
            {
                var wordViews = wordList.Select(x => new WordListItemView
                {
                    BindingContext = x,
                    HeightRequest = 50
                });

                PlaceItems(wordListGrid, wordViews);
            }
        }

        private static void PlaceItems(Grid grid, IEnumerable<View> wordViews)
        {
            grid.Children.Clear();
            var i = 0;
            var wordsCount = wordViews.Count();
            // Orientation is read only at placement time, so the column count matches the
            // orientation when the list was last assigned.
            var columnsCount = DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Landscape ? LandscapeColumnsCount : PortraitColumnsCount;

            foreach (var wordView in wordViews)
            {
                wordView.SizeChanged -= WordListItemViewSizeChanged;

                // Items fill rows left to right. With three columns, index 4 goes to column 4 % 3
                // = 1 and row 4 / 3 = 1.
                grid.Children.Add(wordView, i % columnsCount, i / columnsCount);

                // Only the last view gets the handler, so one size change of that view triggers
                // one font recomputation for the whole list.
                if (i == wordsCount - 1)
                {
                    wordView.SizeChanged += WordListItemViewSizeChanged;
                }

                i++;
            }
        }

        private static void WordListItemViewSizeChanged(object sender, EventArgs e)
        {
            var itemView = (WordListItemView)sender;

            if (itemView != null && itemView.Parent != null && itemView.Parent is WordListGrid wordListGrid)
            {
                var wordList = wordListGrid.WordListItems;
                var newFontSize = GetFontSize(wordList, itemView.Width, itemView.Height);

                foreach (var item in wordList)
                    item.FontSize = newFontSize;
            }
        }

        private static double GetFontSize(IEnumerable<WordListItemViewModel> wordList, double labelWidth, double labelHeight)
        {
            var longestWordInWordList = GetLongestWord(wordList);

            var lettersContentRatio = 0.5;
            var letterHeightWidthRatio = Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.Android ? 1.2 : 1.3;

            // With a 100 by 50 cell, an 8-letter longest word and the mobile ratio 1.2: 5000 / (8
            // * 1.2 * 0.5) ≈ 1041.7, and the square root is about 32.3. That is truncated to 32
            // before the multiply, giving 22.4.
            var newFontSize = (int)Math.Sqrt(labelWidth * labelHeight / (longestWordInWordList.Length * letterHeightWidthRatio * lettersContentRatio)) * 0.7;

            using var paint = new SKPaint { TextSize = (float)newFontSize, IsAntialias = true, Color = Color.Black.ToSKColor() };

            var textBounds = new SKRect();

            paint.MeasureText(longestWordInWordList, ref textBounds);

            // The size shrinks by 5% per step until the measured word is narrower than 70% of the
            // cell width and shorter than 60% of its height.
            while (textBounds.Width >= labelWidth * 0.7 || textBounds.Height >= labelHeight * 0.6)
            {
                paint.TextSize *= 0.95f;
                paint.MeasureText(longestWordInWordList, ref textBounds);
            }

            // Capped at Constants.MaxFontSize.
            return paint.TextSize > Constants.MaxFontSize ? Constants.MaxFontSize : paint.TextSize;
        }

        private static string GetLongestWord(IEnumerable<WordListItemViewModel> wordList)
        {
            if (wordList != null && wordList.Any())
            {
                using var paint = new SKPaint { TextSize = 12, IsAntialias = true, Color = Color.Black.ToSKColor() };
                var textBounds = new SKRect();

                var longestWidth = 0.0f;
                var longestWord = string.Empty;

                // The widest word is chosen by rendered width at size 12, not by letter count. On
                // ties the first word is kept, and an empty or null list gives an empty string.
                foreach (var wordListItem in wordList)
                {
                    paint.MeasureText(wordListItem.Word, ref textBounds);

                    if (textBounds.Width > longestWidth)
                    {
                        longestWidth = textBounds.Width;
                        longestWord = wordListItem.Word;
                    }
                }

                return longestWord;
            }

            return string.Empty;
        }
    }
}
