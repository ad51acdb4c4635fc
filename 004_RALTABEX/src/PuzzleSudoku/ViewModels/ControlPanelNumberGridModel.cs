/*
 * Backs one number button of the control panel, with Value as the digit and Occurences tracked
 * from outside. A tap raises Selected and a long press raises LongPressed, each carrying Value.
 * IsEnabled depends on the shared multiselect state, so it is re-raised whenever that state's mode
 * changes.
 */
using System;
using System.Windows.Input;
using RALTABEX.Core.MVVM;
using RALTABEX.PuzzleSudoku.Core.CustomEventArgs;
using RALTABEX.Sudoku.Core.CustomEventArgs;
using RALTABEX.Sudoku.Helpers;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.ViewModels
{
    public class ControlPanelNumberGridModel : ViewModelBase
    {
        private int _value;
        private int _occurences;
        private MultiselectObject _multiselectObject;

        /// <summary>
        /// Enabled only while the digit is placed fewer than 9 times and delete mode is off. In
        /// multiselect mode only the chosen button stays enabled. MultiselectObject must be set
        /// before this is read.
        /// </summary>
        public bool IsEnabled => Occurences < 9 && MultiselectObject.IsInDeleteMode == false && (ReferenceEquals(MultiselectObject.SelectedControlPanelNumber, this) || MultiselectObject.IsInMultiselectMode == false);

        public int Value
        {
            get => _value;
            set
            {
                if (_value == value)
                {
                    return;
                }

                _value = value;
                // The commands read Value when they run, and each read creates a new instance, so
                // notifying them makes bindings pick up a fresh command.
                NotifyPropertyChanged(nameof(ClickCommand));
                NotifyPropertyChanged(nameof(LongPressedCommand));
                NotifyPropertyChanged(nameof(Value));
            }
        }

        public int Occurences
        {
            get => _occurences;
            set
            {
                if (_occurences == value)
                {
                    return;
                }

                _occurences = value;
                NotifyPropertyChanged(nameof(IsEnabled));
                NotifyPropertyChanged(nameof(Occurences));
            }
        }

        public event EventHandler<NumberSelectionEventArgs> Selected;
        public event EventHandler<NumberSelectionEventArgs> LongPressed;

        public ICommand ClickCommand => new Command(() =>
        {
            OnSelected(new NumberSelectionEventArgs(Value));
        });

        public ICommand LongPressedCommand => new Command(() =>
        {
            OnLongPressed(new NumberSelectionEventArgs(Value));
        });

        protected virtual void OnSelected(NumberSelectionEventArgs args)
        {
            Selected?.Invoke(this, args);
        }

        protected virtual void OnLongPressed(NumberSelectionEventArgs args)
        {
            LongPressed?.Invoke(this, args);
        }

        public MultiselectObject MultiselectObject
        {
            get => _multiselectObject;
            set
            {
                if (Equals(_multiselectObject, value))
                {
                    return;
                }

                _multiselectObject = value;
                NotifyPropertyChanged(nameof(IsEnabled));
                NotifyPropertyChanged(nameof(MultiselectObject));
                if (_multiselectObject != null)
                {
                    _multiselectObject.MultiselectionModeChanged += MultiselectionModeChanged;
                }
            }
        }

        /// <summary>
        /// Mode changes can switch this button between enabled and disabled without Occurences
        /// changing, so IsEnabled is re-raised here.
        /// </summary>
        private void MultiselectionModeChanged(object sender, MultiselectionChangedEventArgs e)
        {
            NotifyPropertyChanged(nameof(IsEnabled));
        }
    }
}
