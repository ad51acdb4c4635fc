/*
 * Creates pages by resolving the requested ContentPage type from the injected IoC container, which
 * must not be null at construction; the container alone decides how each page instance is built.
 */
using System;
using RALTABEX.Core.IoC.Implementations;
using RALTABEX.Core.IoC.Interfaces;
using Xamarin.Forms;

namespace RALTABEX.Core.MVVM.Xamarin.Factories
{
    public class ViewFactory : IViewFactory
    {
        private IContainer _container;

        public ViewFactory(IContainer container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public T Create<T>() where T : ContentPage
        {
            return _container.Resolve<T>();
        }
    }
}
