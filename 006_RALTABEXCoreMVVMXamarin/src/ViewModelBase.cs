/*
 * Gives view models change notification through PropertyChanged, and a Set helper that stores a
 * field and notifies only when the value changes. It also holds a busy flag whose inverse, IsIdle,
 * is notified along with it. The four Initialized overloads are empty virtual hooks, and the async
 * ones return an already finished task.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace RALTABEX.Core.MVVM
{
    /// <summary>
    /// Base of every view model: property change notification, the busy flag and the
    /// initialization hooks that ViewModelFactory calls after resolving the view model.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        private bool _isBusy;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                // IsIdle has no field of its own, so its change is announced here, and only when
                // IsBusy really changed.
                if (Set(ref _isBusy, value))
                    NotifyPropertyChanged(nameof(IsIdle));
            }
        }

        public bool IsIdle => !IsBusy;

        public virtual void Initialized()
        {
        }

        public virtual void Initialized(object parameter)
        {
        }

        public virtual Task InitializedAsync()
        {
            return Task.CompletedTask;
        }

        public virtual Task InitializedAsync(object parameter)
        {
            return Task.CompletedTask;
        }

        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void NotifyAllPropertiesChanged()
        {
            // By the INotifyPropertyChanged convention, an empty property name tells listeners
            // that every property may have changed.
            NotifyPropertyChanged(string.Empty);
        }

        protected bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses the type's default equality, so setting IsBusy to true twice raises
            // PropertyChanged only once.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            NotifyPropertyChanged(propertyName);
            return true;
        }
    }
}
