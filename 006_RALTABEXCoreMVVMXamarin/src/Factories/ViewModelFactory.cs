/*
 * Builds view models by resolving them from the IoC container and then running their
 * initialization step, so callers receive instances that are already initialized.
 */
using System;
using System.Threading.Tasks;
using RALTABEX.Core.IoC;
using RALTABEX.Core.IoC.Interfaces;

namespace RALTABEX.Core.MVVM.Xamarin.Factories
{
	public class ViewModelFactory : IViewModelFactory
	{
		private readonly IContainer _container;

		public ViewModelFactory(IContainer container)
		{
			_container = container ?? throw new ArgumentNullException(nameof(container));
		}

		public T Create<T>() where T : ViewModelBase
		{
			return Create<T>(null);
		}

		public T Create<T>(object parameter) where T : ViewModelBase
		{
			T viewModel = _container.Resolve<T>();

			// A null parameter selects the parameterless Initialized overload, so passing null
			// explicitly behaves the same as calling Create<T>() with no argument.
			if(parameter == null)
			{
				viewModel.Initialized();
			}
			else
			{
				viewModel.Initialized(parameter);
			}
			return viewModel;
		}

		public async Task<T> CreateAsync<T>() where T : ViewModelBase
		{
			return await CreateAsync<T>(null);
		}

		public async Task<T> CreateAsync<T>(object parameter) where T : ViewModelBase
		{
			// The async variant awaits InitializedAsync before returning, so the returned task
			// completes only after initialization has finished.
			T viewModel = _container.Resolve<T>();

			if (parameter == null)
			{
				await viewModel.InitializedAsync();
			}
			else
			{
				await viewModel.InitializedAsync(parameter);
			}
			return viewModel;
		}
	}
}
