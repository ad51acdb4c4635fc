using System.Threading.Tasks;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.Core.Services.Interfaces
{
    /// <summary>
    /// Extended class that provides to push actual page and remove him from stack
    /// </summary>
    public interface INavigationService : INavigation
    {
        /// <summary>
        /// Pushes page, then removes the page that was on top before the push.
        /// </summary>
        Task PushAndRemoveCurrentAsync(Page page);
    }
}
