/*
 * Carries a number, its occurrence count and the related control-panel grid model.
 */
using RALTABEX.PuzzleSudoku.ViewModels;

namespace RALTABEX.Sudoku.Core.CustomEventArgs
{
    public class NumberOfOccuranceChangedEventArgs
    {
        public int Number { get; set; }

        public int NumberOfOccurances { get; set; }

        public ControlPanelNumberGridModel ControlPanelNumberGridModel { get; set; }
    }
}
