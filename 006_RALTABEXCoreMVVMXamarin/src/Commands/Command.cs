/*
 * Wraps delegates as ICommand. Command runs a parameterless action behind an optional guard,
 * Command<T> casts the parameter and passes it to its action, and CommandAsync starts an async
 * function. Each constructor rejects a null delegate with ArgumentNullException.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace RALTABEX.Core.MVVM.Commands
{
    public class Command : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public Command(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Without a guard the command can always run, and the parameter is ignored either way.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public void Execute(object parameter) => _execute();
    }

    public class Command<T> : ICommand
    {
        private readonly Action<T> _execute;

        public Command(Action<T> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        /// <summary>
        /// A parameter that is not a T throws InvalidCastException, and a null parameter throws
        /// NullReferenceException when T is a non-nullable value type.
        /// </summary>
        public void Execute(object parameter) => _execute((T)parameter);
    }

    public class CommandAsync : ICommand
    {
        private readonly Func<Task> _execute;

        public CommandAsync(Func<Task> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public async void Execute(object parameter) => await _execute();
    }
}
