/*
 * Holds the 81-cell Sudoku board and applies player input from number, hint and delete events and
 * from cell clicks, pushing an undo step before each change. Setting Sudoku builds the cells from
 * the puzzle's initial digits. SetMultiselectObject has to be called before that, so every cell
 * shares the same multiselect state. After each value change the board compares its values with
 * the solved game to rebuild IndexesWithError. When no cell is zero it raises GameFinished.
 * GetPersistentModel and FillCurrentState write and read a saved state with one entry per cell.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using RALTABEX.Core.MVVM;
using RALTABEX.PuzzleSudoku.Core;
using RALTABEX.PuzzleSudoku.Core.CustomEventArgs;
using RALTABEX.PuzzleSudoku.Core.Services.Implementations;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Core;
using RALTABEX.Sudoku.Core.CustomEventArgs;
using RALTABEX.Sudoku.Core.Enums;
using RALTABEX.Sudoku.Core.Services;
using RALTABEX.Sudoku.Core.Services.Implementations;
using RALTABEX.Sudoku.Core.Solver.Helpers;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.ViewModels
{
    public class BoardViewModel : ViewModelBase
    {
        private const string PersistentModelDelimiter = ";";
        /// <summary>
        /// Shared with every cell; OnCellClicked reads its Mode without a null check, so it must be
        /// set before any cell is clicked.
        /// </summary>
        private RALTABEX.Sudoku.Helpers.MultiselectObject _multiselectObject;
        private readonly IUndoService _undoService;
        private IValidator _validator;
        private readonly ICommonSudokuOperationsService _commonSudokuOperationsService;
        
        private SudokuViewModel _sudoku;
        private CellViewModel _selectedCell;
        private ObservableCollection<CellViewModel> _cells = new ObservableCollection<CellViewModel>();
        /// <summary>
        /// Board indexes whose value differs from the solved game. ValidateSudoku refills it in
        /// place, and HasError is derived from it.
        /// </summary>
        private DistinctObservableCollection<int> _indexesWithError = new DistinctObservableCollection<int>();

        public BoardViewModel(IUndoService undoService, IValidator validator, ICommonSudokuOperationsService commonSudokuOperationsService)
        {
            _undoService = undoService ?? throw new ArgumentNullException(nameof(undoService));
            _validator = validator ?? throw new ArgumentNullException(nameof(validator));
            _commonSudokuOperationsService = commonSudokuOperationsService ?? throw new ArgumentNullException(nameof(commonSudokuOperationsService));
        }

        public event EventHandler<EndGameEventArgs> GameFinished;

        public void SetMultiselectObject(RALTABEX.Sudoku.Helpers.MultiselectObject multiselectObject)
        {
            _multiselectObject = multiselectObject;
            multiselectObject.MultiselectionModeChanged += MultiselectionModeChanged;
        }

        /// <summary>
        /// When multiselect mode begins, the single selection is dropped, so clicks then act on
        /// many cells instead of one.
        /// </summary>
        private void MultiselectionModeChanged(object sender, MultiselectionChangedEventArgs e)
        {
            if (_multiselectObject.IsInMultiselectMode)
            {
                SelectedCell = null;
            }
        }

        public ObservableCollection<CellViewModel> Cells
        {
            get => _cells;
            private set
            {
                if (Equals(Cells, value))
                {
                    return;
                }

                _cells = value;
                NotifyPropertyChanged(nameof(Cells));
            }
        }

        public void AddHint(int number)
        {
            SelectedCell?.AddOrRemoveHint(number);
        }

        public int[] GetModel()
        {
            return Cells.Select(c => c.Value).ToArray();
        }

        /// <summary>
        /// Each cell's entry is followed by ";", including the last one, so splitting the result
        /// gives 82 parts, and FillCurrentState reads only the first 81.
        /// </summary>
        public StringBuilder GetPersistentModel()
        {
            StringBuilder result = new StringBuilder();

            foreach (CellViewModel cell in Cells)
            {
                result.Append(cell.GetPersistentModel() + PersistentModelDelimiter);
            }

            return result;
        }

        public bool IsEverythingFilled()
        {
            return GetModel().Any(i => i == 0) == false;
        }

        /// <summary>
        /// The hint's filled state is recorded before the toggle so the undo step can restore it.
        /// Hints[e.Number - 1] expects a number from 1 to 9.
        /// </summary>
        public void HintClicked(object sender, HintEventArgs e)
        {
            if (SelectedCell is null || SelectedCell.IsOriginal)
            {
                return;
            }

            _undoService.Push(new HintValueUndoStep(SelectedCell, e.Number, SelectedCell.Hints[e.Number - 1].IsHintFilled));
            AddHint(e.Number);
        }

        public void DeleteClicked(object sender, EventArgs e)
        {
            DeleteClicked();
        }

        /// <summary>
        /// On an empty cell, delete clears its pencil hints; on a filled cell it clears only the
        /// value and leaves the hints as they are.
        /// </summary>
        private void DeleteClicked()
        {
            if (SelectedCell is null || SelectedCell.IsOriginal)
            {
                return;
            }

            if (SelectedCell.Value == 0)
            {
                RemoveAllSelectedCellHints();
                return;
            }

            RemoveSelectedCellValue();
        }

        private void RemoveAllSelectedCellHints()
        {
            // No undo step is pushed when there are no hints to clear, so undoing never replays an
            // empty change.
            if (SelectedCell.IsAnyHintFilled())
            {
                _undoService.Push(new MultiHintsValueUndoStep(SelectedCell));
                SelectedCell.RemoveHints();
            }
        }

        private void RemoveSelectedCellValue()
        {
            _undoService.Push(new CellValueUndoStep(SelectedCell, SelectedCell.Value, 0));
            SelectedCell.Delete();
        }

        public void NumberInserted(object sender, NumberSelectionEventArgs e)
        {
            // Only editable selected cells and digits 1 to 9 are accepted; zero is not a value
            // insert and goes through delete instead.
            if (SelectedCell is null || SelectedCell.IsOriginal || e.Number < 1 || e.Number > 9)
            {
                return;
            }

            _undoService.Push(new CellValueUndoStep(SelectedCell, SelectedCell.Value, e.Number));
            SelectedCell.Value = e.Number;
            // Validation must run before the finish check, because the EndGameEventArgs success
            // flag is read from HasError, which IndexesWithError drives.
            ValidateSudoku();
            CheckIfGameIsFinished();
        }

        private void CheckIfGameIsFinished()
        {
            if (IsEverythingFilled())
            {
                GameFinished?.Invoke(this, new EndGameEventArgs(!HasError));
            }
        }

        /// <summary>
        /// GetDifferences receives the solved board and the current values, and its result list
        /// replaces the old error indexes; AddDistinct keeps each index only once.
        /// </summary>
        private void ValidateSudoku()
        {
            int[] model = GetModel();
            List<int> numbersWrongInserted = _validator.GetDifferences(Sudoku.GetSolvedGameInArray(), model);
            IndexesWithError.Clear();
            IndexesWithError.AddDistinct(numbersWrongInserted);
        }

        /// <summary>
        /// Each character of Initial becomes one cell value, with index i standing for the
        /// row-major position. The multiselect object is assigned after the Click subscription, and
        /// the cell's setter subscribes to mode changes.
        /// </summary>
        private void FillNumbersToBoard()
        {
            for (int i = 0; i < 81; i++)
            {
                CellViewModel cell = new CellViewModel((int)char.GetNumericValue(_sudoku.Initial, i)) { Index = i };
                cell.Click += OnCellClicked;
                Cells.Add(cell);
                cell.MultiselectObject = _multiselectObject;
            }
        }

        /// <summary>
        /// Fills every empty cell from the solved game except the first empty one in index order,
        /// so exactly one empty cell remains. For example, with empty cells at 3, 10 and 40, cell 3
        /// stays empty while 10 and 40 get solved values. No undo step is pushed and no validation
        /// runs.
        /// </summary>
        public void FillAllExceptFirst()
        {
            int[] solvedGame = _commonSudokuOperationsService.StringToOneDimensionalArray(Sudoku.SolvedGame);
            bool firstEmptyCellSkipped = false;

            for (var i = 0; i < 81; i++)
            {
                CellViewModel currentCell = Cells[i];

                if (currentCell.IsFilled)
                {
                    continue;
                }

                // Original cells are already filled and are skipped above, so only player-editable
                // cells are written here.
                if (firstEmptyCellSkipped)
                {
                    currentCell.Value = solvedGame[i];
                }
                else
                {
                    firstEmptyCellSkipped = true;
                }
            }
        }

        /// <summary>
        /// Expects the format GetPersistentModel writes. Cells that already have a value, such as
        /// the givens set up by FillNumbersToBoard, keep both their value and their hints.
        /// </summary>
        public void FillCurrentState(string currentState)
        {
            string[] states = currentState.Split(';');

            for (int i = 0; i < 81; i++)
            {
                CellViewModel cell = Cells[i];
                if (cell.HasValue == false)
                {
                    AssignToCellIfCellHasNoValue(states[i], cell);
                }
            }
        }

        private void AssignToCellIfCellHasNoValue(string currentCellState, CellViewModel cell)
        {
            // The first character is the cell value; zero means empty and leaves the value
            // untouched. The remaining characters are zero-based hint indexes, so "014" restores
            // no value with hints 2 and 5.
            int value = (int) char.GetNumericValue(currentCellState, 0);
            if (value != 0)
            {
                cell.Value = value;
            }

            cell.FillHints(currentCellState.Substring(1));
        }

        private void OnCellClicked(object sender, EventArgs e)
        {
            if (sender is CellViewModel cell)
            {
                switch (_multiselectObject.Mode)
                {
                    // Multi-number mode writes the chosen number into the clicked cell directly
                    // and validates it, in the same way NumberInserted does for a selected cell.
                    case SelectionModeEnum.MultiNumber:
                        SelectedCell = null;
                        _undoService.Push(new CellValueUndoStep(cell, cell.Value, _multiselectObject.NumberSelected));
                        cell.Value = _multiselectObject.NumberSelected;
                        ValidateSudoku();
                        CheckIfGameIsFinished();
                        break;
                    case SelectionModeEnum.MultiHint:
                        SelectedCell = null;
                        _undoService.Push(new HintValueUndoStep(cell, _multiselectObject.NumberSelected, cell.GetHintValue(_multiselectObject.NumberSelected)));
                        cell.AddOrRemoveHint(_multiselectObject.NumberSelected);
                        break;
                    case SelectionModeEnum.Delete:
                        // DeleteClicked works on SelectedCell, so the clicked cell has to be
                        // selected first.
                        SelectedCell = cell;
                        DeleteClicked();
                        break;
                    default:
                        SelectedCell = cell;
                        break;
                }
            }
        }

        public SudokuViewModel Sudoku
        {
            get => _sudoku;
            set
            {
                if (Equals(_sudoku, value))
                {
                    return;
                }

                // The board is built only when Set returns true; the Equals check above already
                // skips assigning the same puzzle again.
                if (Set(ref _sudoku, value))
                {
                    FillNumbersToBoard();
                }

                NotifyPropertyChanged(nameof(Sudoku));
            }
        }

        public bool HasError => IndexesWithError.Any();

        public DistinctObservableCollection<int> IndexesWithError
        {
            get => _indexesWithError;
            set
            {
                if (Equals(IndexesWithError, value))
                {
                    return;
                }

                _indexesWithError = value;
                NotifyPropertyChanged(nameof(HasError));
                NotifyPropertyChanged(nameof(IndexesWithError));
            }
        }

        /// <summary>
        /// Each cell receives the new selection, so it can compute IsSelected by reference
        /// comparison. Setting null deselects every cell.
        /// </summary>
        public CellViewModel SelectedCell
        {
            get => _selectedCell;
            set
            {
                if (Equals(_selectedCell, value))
                {
                    return;
                }

                if (Set(ref _selectedCell, value))
                {
                    foreach (CellViewModel cell in Cells)
                    {
                        cell.SelectedCell = value;
                    }
                }

                NotifyPropertyChanged(nameof(SelectedCell));
            }
        }

        /// <summary>
        /// Marks the cells at error indexes; it sets flags only to true, so a cell flagged by an
        /// earlier call stays flagged here.
        /// </summary>
        public void CellsValidation()
        {
            SelectedCell = null;
            foreach (int index in IndexesWithError)
            {
                Cells[index].HasError = true;
            }
        }
    }
}
