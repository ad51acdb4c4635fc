/*
 * Pairs a SkiaSharp path drawn on the board with the cells where it starts and ends, plus its
 * color. The parameterless constructor leaves every property at its default.
 */
using RALTABEX.Xamarin.WordSearch.ViewModels;
using SkiaSharp;

namespace RALTABEX.Xamarin.WordSearch.Models
{
    public class BoardLine
    {
        public BoardLine()
        {
        }

        public BoardLine(SKPath path, CellViewModel startCell, CellViewModel endCell)
        {
            SKPath = path;
            StartCell = startCell;
            EndCell = endCell;
        }

        public SKPath SKPath { get; set; }

        public CellViewModel StartCell { get; set; }

        public CellViewModel EndCell { get; set; }

        public SKColor Color { get; set; }
    }
}
