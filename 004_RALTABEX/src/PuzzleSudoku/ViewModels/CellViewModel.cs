/*
 * Represents one Sudoku cell: its value, whether it is a given, nine pencil hints, selection state
 * and how it relates to the shared multiselect state. A non-zero starting value marks the cell as
 * original, and after that the Value setter ignores every write to it. The string constructor and
 * GetPersistentModel use the same encoding: one value digit followed by zero-based indexes of the
 * filled hints. Clicks go out through the Click event, which the board handles.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using RALTABEX.Core.MVVM;
using RALTABEX.PuzzleSudoku.Core.CustomEventArgs;
using RALTABEX.Sudoku.Core.CustomEventArgs;
using RALTABEX.Sudoku.Helpers;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.ViewModels
{
    public class CellViewModel : ViewModelBase
    {
        private MultiselectObject _multiselectObject;
        public const int EmptyValue = 0;

        private int _index;
        private ObservableCollection<HintViewModel> _hints;
        private bool _isOriginal;
        private CellViewModel _selectedCell;
        private int _value;
        private bool _hasError;

        public event EventHandler Click;
        public event EventHandler<CellValueChangedEventArgs> ValueChanged;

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
                NotifyPropertyChanged(nameof(IsValueSameAsMultiselect));
                NotifyPropertyChanged(nameof(MultiselectObject));
                if (_multiselectObject != null)
                {
                    _multiselectObject.MultiselectionModeChanged += MultiselectionModeChanged;
                }
            }
        }

        /// <summary>
        /// A new Command is created on each read; it only raises Click and leaves all the handling
        /// to the subscriber.
        /// </summary>
        public ICommand OnNumberClickCommand => new Command(() =>
        {
            Click?.Invoke(this, EventArgs.Empty);
        });

        /// <summary>
        /// Lets the view highlight cells whose value matches the number chosen in multiselect mode;
        /// it is false when no multiselect object is attached.
        /// </summary>
        public bool IsValueSameAsMultiselect => MultiselectObject != null 
                                                && MultiselectObject.IsInMultiselectMode
                                                && MultiselectObject.NumberSelected == Value;

        public CellViewModel(int value)
        {
            InitializeValue(value);
            InitializeHints(new List<int>());
        }

        /// <summary>
        /// The longest valid input is 10 characters: one value digit plus nine hint indexes. A
        /// first character that is not a digit makes Convert throw, and that is rethrown as
        /// ArgumentOutOfRangeException.
        /// </summary>
        public CellViewModel(string valueAndIndexes)
        {
            if (string.IsNullOrEmpty(valueAndIndexes) || valueAndIndexes.Length > 10)
            {
                throw new ArgumentOutOfRangeException(nameof(valueAndIndexes));
            }

            int value;
            try
            {
                value = Convert.ToInt32(valueAndIndexes[0].ToString());
            }
            catch (Exception)
            {
                throw new ArgumentOutOfRangeException(nameof(valueAndIndexes));
            }

            InitializeValue(value);
            InitializeHints(GetHints(valueAndIndexes.Substring(1)));
        }

        public bool GetHintValue(int number)
        {
            // Hints are numbered 1 to 9, so a number outside that range makes First throw
            // InvalidOperationException.
            return Hints.First(x => x.Number == number).IsHintFilled;
        }

        private List<int> GetHints(string hints)
        {
            var result = new List<int>();

            for (int i = 0; i < hints.Length; i++)
            {
                result.Add((int)char.GetNumericValue(hints[i]));
            }

            return result;
        }

        /// <summary>
        /// Writes the field directly, without the Value setter, so no change events fire during
        /// construction and the IsOriginal guard does not block it.
        /// </summary>
        private void InitializeValue(int value)
        {
            if (value < 0 || value > 9)
            {
                throw new ArgumentOutOfRangeException(nameof(value));
            }

            _value = value;
            IsOriginal = value != 0;
        }

        public int Index
        {
            get => _index;
            set
            {
                if (_index == value)
                {
                    return;
                }

                _index = value;
                NotifyPropertyChanged(nameof(Index));
            }
        }

        /// <summary>
        /// Encodes the value and then the zero-based index of each filled hint. For example, an
        /// empty cell with hints 3 and 7 filled gives "026".
        /// </summary>
        public StringBuilder GetPersistentModel()
        {
            StringBuilder result = new StringBuilder(Value.ToString());

            for (int i = 0; i < 9; i++)
            {
                AddHintToStringBuilder(result, Hints[i], i);
            }

            return result;
        }

        private StringBuilder AddHintToStringBuilder(StringBuilder stringBuilder, HintViewModel hint, int hintValue)
        {
            if (hint.IsHintFilled)
            {
                stringBuilder.Append(hintValue);
            }

            return stringBuilder;
        }

        private void InitializeHints(List<int> indexes)
        {
            var list = new List<HintViewModel>();

            for (var index = 0; index < 9; ++index)
            {
                // Hint numbers are 1-based, while the indexes list is 0-based, so index 0 stands
                // for hint 1.
                list.Add(new HintViewModel(index + 1) {IsHintFilled = indexes.Contains(index)});
            }

            Hints = new ObservableCollection<HintViewModel>(list);
        }

        public bool IsFilled => Value != EmptyValue;

        public void Delete()
        {
            Value = EmptyValue;
        }

        public ObservableCollection<HintViewModel> Hints
        {
            get => _hints;
            set
            {
                if (Equals(Hints, value))
                {
                    return;
                }
                
                _hints = value;
                NotifyPropertyChanged(nameof(Hints));
            }
        }

        public bool IsOriginal
        {
            get => _isOriginal;
            private set
            {
                if (_isOriginal == value)
                {
                    return;
                }

                _isOriginal = value;
                NotifyPropertyChanged(nameof(IsOriginal));
            }
        }

        public bool IsSelected => this == SelectedCell;

        public CellViewModel SelectedCell
        {
            get => _selectedCell;
            set
            {
                if (Equals(_selectedCell, value))
                {
                    return;
                }

                _selectedCell = value;
                NotifyPropertyChanged(nameof(IsSelected));
                NotifyPropertyChanged(nameof(SelectedCell));
            }
        }

        public bool IsAnyHintFilled()
        {
            return Hints.Any(x => x.IsHintFilled);
        }

        public int Value
        {
            get => _value;
            // Writes that leave the value the same, target an original cell or fall outside 0 to 9
            // are dropped silently. The event args capture the old value before the field is
            // overwritten.
            set
            {
                if (_value == value || IsOriginal || !IsValueValid(value))
                {
                    return;
                }

                var args = new CellValueChangedEventArgs(_value, value);
                _value = value;
                NotifyPropertyChanged(nameof(IsValueSameAsMultiselect));
                NotifyPropertyChanged(nameof(HasValue));
                
                base.NotifyPropertyChanged(nameof(Value));
                base.NotifyPropertyChanged(nameof(IsFilled));
                CellValueChanged(args);
            }
        }

        public bool HasError
        {
            get => _hasError;
            set
            {
                if (_hasError == value)
                {
                    return;
                }

                _hasError = value;
                NotifyPropertyChanged(nameof(HasError));
            }
        }

        public bool HasValue => Value != EmptyValue;

        public void AddOrRemoveHint(int number)
        {
            // Hints toggle only on empty, non-original cells; on a filled cell the call does
            // nothing.
            if (Value == 0 && !IsOriginal && number >= 1 && number <= 9)
            {
                Hints[number - 1].IsHintFilled = !Hints[number - 1].IsHintFilled;
            }
        }

        /// <summary>
        /// Each digit is a zero-based index that turns its hint on. Hints that are not listed are
        /// left as they are, not cleared.
        /// </summary>
        public void FillHints(string hints)
        {
            foreach (char particularHint in hints)
            {
                int numericValue = (int) char.GetNumericValue(particularHint);
                Hints[numericValue].IsHintFilled = true;
            }
        }

        public void RemoveHints()
        {
            foreach (HintViewModel hint in Hints)
            {
                hint.IsHintFilled = false;
            }
        }

        private void MultiselectionModeChanged(object sender, MultiselectionChangedEventArgs e)
        {
            NotifyPropertyChanged(nameof(IsValueSameAsMultiselect));
        }

        private void CellValueChanged(CellValueChangedEventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        private bool IsValueValid(int value)
        {
            if (value < 0 || value > 9)
            {
                return false;
            }

            return true;
        }
    }
}
