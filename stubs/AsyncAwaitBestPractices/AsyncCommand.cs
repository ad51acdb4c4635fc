// Stand-in for the AsyncAwaitBestPractices package, which is not served here: the async commands
// and SafeFireAndForget that the apps call. The commands run their task for real and can be awaited.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace AsyncAwaitBestPractices
{
    public static class SafeFireAndForgetExtensions
    {
        public static async void SafeFireAndForget(this Task task, Action<Exception> onException = null)
        {
            try
            {
                // Resumes on the captured context, unlike the package, whose SafeFireAndForget by
                // default continues without it.
                await task;
            }
            catch (Exception e) when (onException != null)
            {
                onException(e);
            }
        }
    }
}

namespace AsyncAwaitBestPractices.MVVM
{
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync();
    }

    public interface IAsyncCommand<T> : ICommand
    {
        Task ExecuteAsync(T parameter);
    }

    public class AsyncCommand : IAsyncCommand
    {
        private readonly Func<Task> _execute;

        public AsyncCommand(Func<Task> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public Task ExecuteAsync() => _execute();

        public void Execute(object parameter) => ExecuteAsync().SafeFireAndForget();
    }

    public class AsyncCommand<T> : IAsyncCommand<T>
    {
        private readonly Func<T, Task> _execute;

        public AsyncCommand(Func<T, Task> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public Task ExecuteAsync(T parameter) => _execute(parameter);

        /// <summary>
        /// A wrong parameter type throws InvalidCastException here, not the package's
        /// InvalidCommandParameterException.
        /// </summary>
        public void Execute(object parameter) => ExecuteAsync((T)parameter).SafeFireAndForget();
    }
}
