/*
 * Xamarin navigation extended with a ChildRemoved event and a push-and-remove-current operation.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RALTABEX.Core.MVVM.Xamarin.Navigation
{
    public interface INavigationService : INavigation
    {
        event EventHandler<ElementEventArgs> ChildRemoved;

        Task PushAndRemoveCurrentAsync(Page page);
    }
}
