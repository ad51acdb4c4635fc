/*
 * Contract for creating ContentPage instances of a requested type.
 */
using Xamarin.Forms;

namespace RALTABEX.Core.MVVM.Xamarin.Factories
{
    public interface IViewFactory
    {
        T Create<T>() where T : ContentPage;
    }
}
