/*
 * Tracks the input mode and the number picked on the control panel, and exposes flags derived from
 * the mode. Changing Mode raises property-change notifications and MultiselectionModeChanged.
 * Changing the selected number raises only property changes. SwitchHintMode and SwitchDeleteMode
 * move between the modes.
 */
using System;
using RALTABEX.Core.MVVM;
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Sudoku.Core;
using RALTABEX.Sudoku.Core.CustomEventArgs;
using RALTABEX.Sudoku.Core.Enums;

namespace RALTABEX.Sudoku.Helpers
{
    public class MultiselectObject : ViewModelBase
    {
        public event EventHandler<MultiselectionChangedEventArgs> MultiselectionModeChanged;
        private SelectionModeEnum _mode;
        public SelectionModeEnum Mode
        {
            get => _mode;
            set
            {
                // Setting the same mode again raises nothing. MultiselectionModeChanged handlers
                // run before the IsInMultiselectMode and IsInHintMode notifications, but those
                // getters already read the new mode.
                if (_mode != value)
                {
                    _mode = value;
                    NotifyPropertyChanged(nameof(IsInDeleteMode));
                    NotifyPropertyChanged(nameof(Mode));
                    OnMultiselectionModeChanged();
                    base.NotifyPropertyChanged(nameof(IsInMultiselectMode));
                    base.NotifyPropertyChanged(nameof(IsInHintMode));
                }
            }
        }
        
        private ControlPanelNumberGridModel _selectedControlPanelNumber;

        public ControlPanelNumberGridModel SelectedControlPanelNumber
        {
            get => _selectedControlPanelNumber;
            set
            {
                // object.Equals treats two nulls as equal, so clearing an already empty selection
                // raises nothing.
                if (Equals(_selectedControlPanelNumber, value))
                    return;

                _selectedControlPanelNumber = value;
                NotifyPropertyChanged(nameof(NumberSelected));
                NotifyPropertyChanged(nameof(SelectedControlPanelNumber));
            }
        }


        /// <summary>
        /// No selected number reads as 0.
        /// </summary>
        public int NumberSelected => SelectedControlPanelNumber?.Value ?? 0;
        public bool IsInMultiselectMode => Mode == SelectionModeEnum.MultiHint || Mode == SelectionModeEnum.MultiNumber;
        public bool IsInHintMode => Mode == SelectionModeEnum.Hint || Mode == SelectionModeEnum.MultiHint;
        public bool IsInDeleteMode => Mode == SelectionModeEnum.Delete;

        protected virtual void OnMultiselectionModeChanged()
        {
            MultiselectionModeChanged?.Invoke(this, new MultiselectionChangedEventArgs
            {
                Mode = Mode,
                NumberSelected = NumberSelected
            });
        }

        public void SwitchHintMode()
        {
            if (!IsInMultiselectMode)
            {
                // Outside multiselect, Normal becomes Hint, while Hint and Delete both become
                // Normal.
                Mode = Mode == SelectionModeEnum.Normal ? SelectionModeEnum.Hint : SelectionModeEnum.Normal;
            }
            else
            {
                // In multiselect the switch toggles MultiHint and MultiNumber and never leaves
                // multiselect.
                Mode = Mode == SelectionModeEnum.MultiHint ? SelectionModeEnum.MultiNumber : SelectionModeEnum.MultiHint;
            }
        }

        public void SwitchDeleteMode()
        {
            // Delete goes back to Normal; any other mode, a multiselect one included, becomes
            // Delete.
            Mode = IsInDeleteMode ? SelectionModeEnum.Normal : SelectionModeEnum.Delete;
        }
    }
}
