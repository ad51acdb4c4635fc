/*
 * Holds a bindable list of cell strings; replacing Cells raises PropertyChanged, while edits
 * inside the collection raise its own CollectionChanged events.
 */
using System.Collections.ObjectModel;
using RALTABEX.Core.MVVM;

namespace RALTABEX.Sudoku.ViewModels
{
    public class ThumbnailBoardViewModel : ViewModelBase
    {
        #region Private properties

        private ObservableCollection<string> _cells;

        #endregion

        #region Public properties

        public ObservableCollection<string> Cells
        {
            get => _cells;
            set
            {
                if (Equals(Cells, value)) return;
                _cells = value;
                NotifyPropertyChanged(nameof(Cells));
            }
        } 

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves Cells null until a caller assigns a collection.
        /// </summary>
        public ThumbnailBoardViewModel()
        {
            
        }

        #endregion
    }
}
