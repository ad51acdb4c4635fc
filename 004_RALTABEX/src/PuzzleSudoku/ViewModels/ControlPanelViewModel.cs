/*
 * Drives the Sudoku number pad: nine number buttons, the hint, delete and undo buttons, and the
 * selection modes they toggle. The constructor builds the nine number models, which share one
 * MultiselectObject, and subscribes to undo-stack changes. Assigning Cells counts how often each
 * digit appears on the board and hooks cell events, so every later cell value change recounts.
 * Each count change is broadcast through MessagingCenter. Button presses are turned into
 * NumberClick, HintClick or DeleteClick events or into mode switches, depending on the current
 * mode.
 */
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.PuzzleSudoku.Core.CustomEventArgs;
using RALTABEX.Core.MVVM;
using RALTABEX.Sudoku.Core.Configurations;
using RALTABEX.Sudoku.Core.Enums;
using RALTABEX.Sudoku.Core.CustomEventArgs;
using RALTABEX.Sudoku.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using System.Collections.ObjectModel;

namespace RALTABEX.PuzzleSudoku.ViewModels
{
    public class ControlPanelViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared with every ControlPanelNumberGridModel in InitializeControlPanelNumbers, so a
        /// mode change here is seen by all nine buttons.
        /// </summary>
        private MultiselectObject _multiselectObject;
        private readonly IUndoService _undoService;
        private ObservableCollection<ControlPanelNumberGridModel> _controlPanelNumbers = new ObservableCollection<ControlPanelNumberGridModel>();
        
        /// <summary>
        /// Occurs when one of the control panel numbers is clicked (selected), except when in multiselect or hint mode.
        /// </summary>
        public event EventHandler<NumberSelectionEventArgs> NumberClick;
       
        /// <summary>
        /// Occurs when user clicks on the delete button (if not in delete mode)
        /// </summary>
        public event EventHandler DeleteClick;

        /// <summary>
        /// Occurs when user selects a number in hint mode.
        /// </summary>
        public event EventHandler<HintEventArgs> HintClick;

        internal MultiselectObject MultiselectObject
        {
            get => _multiselectObject;
            set 
            {
                // Reference comparison, so assigning the same instance raises no notifications.
                if (_multiselectObject == value)
                    return;
                _multiselectObject = value;
                NotifyPropertyChanged(nameof(IsInHintMode));
                NotifyPropertyChanged(nameof(IsInDeleteMode));
                // The command properties below create a new Command on each read, so they are
                // re-announced to let bindings pick up fresh instances.
                NotifyPropertyChanged(nameof(HintButtonCommand));
                NotifyPropertyChanged(nameof(DeleteCommand));
                NotifyPropertyChanged(nameof(DeleteLongPressedCommand));
                NotifyPropertyChanged(nameof(MultiselectObject));
            }
        }

        public bool IsInHintMode => MultiselectObject.IsInHintMode;

        public bool IsInDeleteMode => MultiselectObject.IsInDeleteMode;

        public ObservableCollection<ControlPanelNumberGridModel> ControlPanelNumbers 
        {
            get => _controlPanelNumbers;
            set 
            {
                if (ControlPanelNumbers == value)
                    return;

                _controlPanelNumbers = value;
                NotifyPropertyChanged(nameof(ControlPanelNumbers));
            }
        }
        
        private ICommand _undoCommand;
        public ICommand UndoCommand 
        {
            get => _undoCommand;
            private set 
            {
                if (_undoCommand == value)
                    return;
                _undoCommand = value;
                NotifyPropertyChanged(nameof(UndoCommand));
            }
        }

        /// <summary>
        /// Expression-bodied, so each read returns a new Command wrapping OnHintButtonClick.
        /// </summary>
        public ICommand HintButtonCommand => new Command(OnHintButtonClick);

        public ICommand DeleteCommand => new Command(() =>
        {
            // A tap while delete mode is on only leaves that mode; DeleteClick is raised only for
            // taps in any other mode.
            if (MultiselectObject.IsInDeleteMode)
            {
                MultiselectObject.Mode = SelectionModeEnum.Normal;
                NotifyMultiselectObjectProperties();
            }
            else
            {
                DeleteClick?.Invoke(this, EventArgs.Empty);
            }
        });

        /// <summary>
        /// MultiselectObject is changed in place in most handlers, so its setter does not fire;
        /// this re-announces the two mode flags the view binds to.
        /// </summary>
        private void NotifyMultiselectObjectProperties()
        {
            NotifyPropertyChanged(nameof(IsInDeleteMode));
            NotifyPropertyChanged(nameof(IsInHintMode));
        }

        /// <summary>
        /// A long press toggles delete mode, which a plain tap on delete then ends.
        /// </summary>
        public ICommand DeleteLongPressedCommand => new Command(() =>
        {
            MultiselectObject.SwitchDeleteMode();
            NotifyMultiselectObjectProperties();
        });

        /// <summary>
        /// Refreshed only from UndoServiceStepPushed and OnUndoClick; other changes to the undo
        /// stack are not announced.
        /// </summary>
        public bool IsUndoStackEmpty => !_undoService.CanUndo;

        public ControlPanelViewModel(IUndoService undoService)
        {
            // Must come before InitializeControlPanelNumbers, which hands this instance to each
            // number model.
            MultiselectObject = new MultiselectObject();
           
            UndoCommand = new Command(OnUndoClick);
            
            InitializeControlPanelNumbers();
            _undoService = undoService ?? throw new ArgumentNullException(nameof(undoService));

            // Each new panel starts with an empty undo history.
            _undoService.Clear();

            // Removing first means a repeated subscription by this instance never makes the
            // handler run twice.
            _undoService.StepPushed -= UndoServiceStepPushed;
            _undoService.StepPushed += UndoServiceStepPushed;
        }

        private void UndoServiceStepPushed(object sender, EventArgs e)
        {
            NotifyPropertyChanged(nameof(IsUndoStackEmpty));
        }

        private void OnUndoClick()
        {
            _undoService.Undo();
            // Announced after Undo so the undo button can disable itself once the stack empties.
            NotifyPropertyChanged(nameof(IsUndoStackEmpty));
        }
        /// <summary>
        /// Unlike RecalculateOccurances, this sends a message for all nine numbers whether or not
        /// their count changed, e.g. to bring a new listener up to date.
        /// </summary>
        public void SendOccurancesEvents()
        {
            foreach (var controlPanelNumber in ControlPanelNumbers)
            {
                var args = new NumberOfOccuranceChangedEventArgs
                {
                    Number = controlPanelNumber.Value,
                    NumberOfOccurances = controlPanelNumber.Occurences,
                    ControlPanelNumberGridModel = controlPanelNumber,
                };

                MessagingCenter.Instance.Send(this, Messages.NumberOfOccuranceChanged, args);
            }
        }

        /// <summary>
        /// Cells must be assigned first, since each digit is counted with a LINQ query over it.
        /// </summary>
        public void RecalculateOccurances()
        {
            foreach (var controlPanelNumber in ControlPanelNumbers)
            {
                var before = controlPanelNumber.Occurences;
                // Example: if three cells hold 5, the model for 5 gets Occurences 3, and a message
                // is sent only if it held something other than 3 before.
                controlPanelNumber.Occurences = Cells.Where(x => x.Value == controlPanelNumber.Value).Count();
                if (before != controlPanelNumber.Occurences)
                {
                    var args = new NumberOfOccuranceChangedEventArgs
                    {
                        Number = controlPanelNumber.Value,
                        NumberOfOccurances = controlPanelNumber.Occurences,
                        ControlPanelNumberGridModel = controlPanelNumber,
                    };

                    MessagingCenter.Instance.Send(this, Messages.NumberOfOccuranceChanged, args);
                }
            }

            if (MultiselectObject.IsInMultiselectMode)
            {
                var selectedNumber = ControlPanelNumbers.FirstOrDefault(x => x.Value == MultiselectObject.NumberSelected);
                // A count of 9 means the digit fills all its places on a 9x9 board, so multiselect
                // for that digit ends and the panel returns to Normal mode.
                if (selectedNumber != null && selectedNumber.Occurences == 9)
                {
                    MultiselectObject.Mode = SelectionModeEnum.Normal;
                    NotifyMultiselectObjectProperties();
                }
            }
        }

        private void ControlPanelNumberSelected(object sender, NumberSelectionEventArgs e)
        {
            // In multiselect mode a tap on any number only leaves that mode and raises no event.
            if (_multiselectObject.IsInMultiselectMode)
            {
                MultiselectObject.Mode = SelectionModeEnum.Normal;
                NotifyMultiselectObjectProperties();
            }

            else if (_multiselectObject.IsInHintMode)
            {
                // The tapped number is forwarded as a hint request instead of a regular
                // NumberClick.
                HintClick?.Invoke(sender, new HintEventArgs(e.Number));
            }
                
            else
                NumberClick?.Invoke(sender, e);
        }

        private void ControlPanelHintClicked(object sender, HintEventArgs e)
        {
            HintClick?.Invoke(sender, e);
        }

        private void InitializeControlPanelNumbers()
        {
            // Creates the digits 1 through 9 in ascending order, so ControlPanelNumbers index i
            // holds the value i + 1.
            for (int i = 1; i < 10; i++) 
            {
                var item = new ControlPanelNumberGridModel 
                {
                    Value = i,
                };
                item.Selected += ControlPanelNumberSelected;
                item.LongPressed += ControlPanelNumberLongPressed;
                ControlPanelNumbers.Add(item);

                item.MultiselectObject = MultiselectObject;
            }
        }

        private void ControlPanelNumberLongPressed(object sender, NumberSelectionEventArgs e)
        {
            // A long press toggles multiselect: it leaves the mode if active, otherwise enters it
            // for the pressed number.
            if(MultiselectObject.IsInMultiselectMode)
                MultiselectObject.Mode = SelectionModeEnum.Normal;
            else
            {
                MultiselectObject.SelectedControlPanelNumber = (ControlPanelNumberGridModel)sender;
                // Hint mode on turns multiselect into MultiHint; otherwise it becomes MultiNumber.
                MultiselectObject.Mode = MultiselectObject.IsInHintMode ? SelectionModeEnum.MultiHint : SelectionModeEnum.MultiNumber;
            }
            NotifyMultiselectObjectProperties();
        }

        private IEnumerable<CellViewModel> _cells;
        public IEnumerable<CellViewModel> Cells 
        {
            get => _cells;
            set 
            {
                // Reference comparison; only a different collection triggers recounting and event
                // registration.
                if (Cells == value)
                    return;

                _cells = value;

                // Counts are recomputed before the handlers are attached, so the initial counts
                // reflect the new board.
                RecalculateOccurances();

                RegisterForCellEvents();

                NotifyPropertyChanged(nameof(Cells));
            } 
        }

        private bool _isEnabled = true;
        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled == value)
                    return;

                _isEnabled = value;
                NotifyPropertyChanged(nameof(IsEnabled));
            }
        }

        private bool _areNumbersEnabled = true;
        public bool AreNumbersEnabled
        {
            get => _areNumbersEnabled;
            set
            {
                if (_areNumbersEnabled == value)
                    return;

                _areNumbersEnabled = value;
                NotifyPropertyChanged(nameof(AreNumbersEnabled));
            }
        }

        private void RegisterForCellEvents()
        {
            foreach(var cell in Cells)
            {
                cell.ValueChanged += CellValueChanged;
                cell.Click += CellSelected;
            }
        }

        private void CellSelected(object sender, EventArgs e)
        {
            if (sender is CellViewModel cell)
            {
                // Number buttons are disabled while an original (given) cell is selected and
                // enabled for any other cell.
                AreNumbersEnabled = !cell.IsOriginal;
            }
        }

        private void CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The whole board is recounted on every cell value change, not just the changed digit.
            RecalculateOccurances();
        }
        
        /// <summary>
        /// Toggles hint mode, then re-announces the mode flags because the shared object is changed
        /// in place.
        /// </summary>
        private void OnHintButtonClick()
        {
            MultiselectObject.SwitchHintMode();
            NotifyMultiselectObjectProperties();
        }
    }
}
