/*
 * Turns touch events from the board renderer into word selections over a grid of letter cells.
 * Initialized converts a char grid into CellViewModel objects. A press picks the start cell. Each
 * move asks the path finder for a cell path from that start toward the finger, draws a straight
 * line from the first to the last cell and shows the letters in the top-line view model. Release
 * raises WordSelected with the word and line, then clears the selection. The state kept in
 * _lastAction drops out-of-order events, and Cells and BoardTopLineViewModel must be set before
 * touches arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALTABEX.Core.MVVM;
using RALTABEX.Xamarin.WordSearch.Controls.Renderers.Interfaces;
using RALTABEX.Xamarin.WordSearch.CustomEventArgs;
using RALTABEX.Xamarin.WordSearch.Enums;
using RALTABEX.Xamarin.WordSearch.Models;
using RALTABEX.Xamarin.WordSearch.Services;
using SkiaSharp;
using Plugin.DeviceOrientation.Abstractions;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.ViewModels
{
    internal class BoardGridViewModel : ViewModelBase
    {
        private BoardTopLineViewModel _boardTopLineViewModel;
        private IBoardRenderer _renderer;
        private CellViewModel[,] _cells;
        private readonly IPathFinderService _pathFinderService;
        /// <summary>
        /// Cells of the selection in progress, created on press and cleared on release.
        /// </summary>
        private List<CellViewModel> _currentCellPath;

        public event EventHandler<WordSelectedEventArgs> WordSelected;

        public BoardTopLineViewModel BoardTopLineViewModel
        {
            get { return _boardTopLineViewModel; }
            set
            {
                if (Equals(_boardTopLineViewModel, value))
                {
                    return;
                }

                _boardTopLineViewModel = value;
                NotifyPropertyChanged();
            }
        }

        public IBoardRenderer Renderer
        {
            get { return _renderer; }
            set
            {
                if (Equals(_renderer, value))
                {
                    return;
                }

                _renderer = value;
                NotifyPropertyChanged();
            }
        }

        public CellViewModel[,]  Cells
        {
            get { return _cells; }
            set
            {
                if (Equals(Cells, value))
                {
                    return;
                }

                _cells = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Last accepted touch phase. Because it starts at Released, the first event must be a
        /// press; a second press while pressed, or a move or release with no press before it, is
        /// ignored.
        /// </summary>
        private BoardTouchAction _lastAction = BoardTouchAction.Released;


        public BoardGridViewModel(IPathFinderService pathFinderService, IBoardRenderer boardRenderer)
        {
            _pathFinderService = pathFinderService ?? throw new ArgumentNullException(nameof(pathFinderService));
            Renderer = boardRenderer ?? throw new ArgumentNullException(nameof(boardRenderer));

            Renderer.OnTouch += BoardRenderer_OnTouch;
        }

        /// <summary>
        /// Hands a found word's line to the renderer to keep as a finished line.
        /// </summary>
        public void HighlightWord(BoardLine boardLine)
        {
            Renderer.AddFinishedLine(boardLine);
        }

        protected virtual void OnWordSelected(WordSelectedEventArgs args)
        {
            WordSelected?.Invoke(this, args);
        }

        private void BoardRenderer_OnTouch(object sender, BoardTouchEventArgs e)
        {
            switch (e.ActionType)
            {
                case BoardTouchAction.Pressed:

                    if (_lastAction == BoardTouchAction.Released)
                    {
                        _lastAction = BoardTouchAction.Pressed;

                        var cell = GetCellByLocation(e.Location);

                        _currentCellPath = new List<CellViewModel>() { cell };
                    }

                    break;

                case BoardTouchAction.Moved:

                    if (_lastAction == BoardTouchAction.Pressed || _lastAction == BoardTouchAction.Moved)
                    {
                        _lastAction = BoardTouchAction.Moved;

                        // On every move the path is recomputed from the original start cell toward
                        // the current touch point rather than extended.
                        _currentCellPath = _pathFinderService.FindNearestPath(Cells, _currentCellPath.First(), e.Location);

                        // The highlight is a single straight segment between the centers of the
                        // path's first and last cells.
                        Renderer.PathInProgress = CreatePolylinePath(_currentCellPath.First(), _currentCellPath.Last());

                        BoardTopLineViewModel.SelectedChars = GetWord(_currentCellPath);
                    }

                    break;

                case BoardTouchAction.Released:

                    if (_lastAction == BoardTouchAction.Pressed || _lastAction == BoardTouchAction.Moved)
                    {
                        _lastAction = BoardTouchAction.Released;

                        // The event carries the letters shown in the top line and a BoardLine
                        // built from the drawn segment and the end cells; the selection state is
                        // cleared only after handlers have run.
                        OnWordSelected(new WordSelectedEventArgs()
                        {
                            Word = BoardTopLineViewModel.SelectedChars,
                            BoardLine = new BoardLine(Renderer.PathInProgress, _currentCellPath.First(), _currentCellPath.Last())
                        });
                        _currentCellPath.Clear();
                        Renderer.PathInProgress = null;
                        BoardTopLineViewModel.SelectedChars = string.Empty;
                    }

                    break;
            }

            // Refresh runs after every touch event, including ignored ones.
            Renderer.Refresh();
        }

        private SKPath CreatePolylinePath(CellViewModel startCell, CellViewModel endCell)
        {
            var path = new SKPath();

            path.MoveTo((float)startCell.GetCenterX(), (float)startCell.GetCenterY());
            path.LineTo((float)endCell.GetCenterX(), (float)endCell.GetCenterY());

            return path;
        }

        private string GetWord(IEnumerable<CellViewModel> cells)
        {
            return String.Concat(cells.Select(x => x.Value));
        }

        private CellViewModel GetCellByLocation(Point point)
        {
            // IsPointInside has inclusive edges, so a point on a shared border goes to the cell
            // found first when scanning i, then j.
            for (int i = 0; i <= Cells.GetUpperBound(0); i++)
            {
                for (int j = 0; j <= Cells.GetUpperBound(1); j++)
                {
                    var cell = Cells[i, j];

                    if (cell.IsPointInside(point))
                    {
                        return cell;
                    }
                }
            }


            // When no cell contains the point, for example a touch in a gap or off the board, the
            // cell with the nearest center is used instead. Because the comparison is strict <,
            // ties keep the earlier cell. This step needs a non-empty grid.
            var minDistancedCell = Cells[0, 0];
            var minDistance = point.Distance(minDistancedCell.GetCenter());

            for (int i = 0; i <= Cells.GetUpperBound(0); i++)
            {
                for (int j = 0; j <= Cells.GetUpperBound(1); j++)
                {
                    var cell = Cells[i, j];

                    var currentDistance = point.Distance(cell.GetCenter());

                    if (currentDistance < minDistance)
                    {
                        minDistance = currentDistance;
                        minDistancedCell = cell;
                    }
                }
            }

            return minDistancedCell;
        }

        public override void Initialized(object array)
        {
            base.Initialized();

            // Expects a char[,]; cell (i, j) gets array[i, j] with IndexX = i and IndexY = j.
            Cells = ConvertToCellViewModelArray(array as char[,]);
        }

        private CellViewModel[,] ConvertToCellViewModelArray(char[,] array)
        {
            var cells = new CellViewModel[array.GetLength(0), array.GetLength(1)];

            for (int i = 0; i < array.GetLength(0); i++)
            {
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    cells[i, j] = new CellViewModel(array[i, j], i, j);
                }
            }

            return cells;
        }
    }
}
