using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RALTABEX.PuzzleSudoku.Core
{
    /// <summary>
    /// Observable collection with distinct records
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DistinctObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Adds distinct item to collection
        /// </summary>
        /// <param name="item"></param>
        public void AddDistinct(T item)
        {
            if (!this.Contains(item))
                this.Add(item);
        }

        /// <summary>
        /// Adds distinct item to collection
        /// </summary>
        /// <param name="items"></param>
        public void AddDistinct(IEnumerable<T> items)
        {
            // Duplicates inside the batch are also dropped. Every accepted item raises its own
            // CollectionChanged.
            foreach (var item in items)
            {
                AddDistinct(item);
            }
        }
    }
}
