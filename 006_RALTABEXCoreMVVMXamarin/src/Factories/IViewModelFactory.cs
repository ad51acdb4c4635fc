/*
 * Declares how view models deriving from ViewModelBase are created: synchronously or as a task,
 * with or without a parameter.
 */
using System.Threading.Tasks;

namespace RALTABEX.Core.MVVM.Xamarin.Factories
{
    public interface IViewModelFactory
    {
        T Create<T>() where T : ViewModelBase;

        T Create<T>(object parameter) where T : ViewModelBase;

        Task<T> CreateAsync<T>() where T : ViewModelBase;

        Task<T> CreateAsync<T>(object parameter) where T : ViewModelBase;
    }
}
