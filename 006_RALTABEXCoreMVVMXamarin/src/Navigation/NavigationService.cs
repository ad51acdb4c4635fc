/*
 * Navigation wrapper that forwards every INavigation call to the navigation of the application's
 * current main page, looked up again on each access so a replaced main page is used. On the first
 * access where a main page exists, it also subscribes to that page's ChildRemoved and re-raises it
 * through its own ChildRemoved event. PushAndRemoveCurrentAsync adds a push that drops the page
 * being left from the stack.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RALTABEX.Core.MVVM.Xamarin.Navigation
{
    public class NavigationService : INavigationService, INavigation
    {
	    bool _isMainPageSet = false;

	    INavigation Navigation
	    {
		    get
		    {
			    // The flag limits the ChildRemoved subscription to a single one, which stays on
			    // whichever main page was current at that first successful access.
			    if(!_isMainPageSet)
			    {
				    if(Application.Current?.MainPage != null)
				    {
					    Application.Current.MainPage.ChildRemoved += MainPageChildRemoved;
						_isMainPageSet = true;
				    }
			    }

			    // Unlike the check above, this line has no null guard, so Application.Current and
			    // its MainPage must exist whenever any navigation member is used.
			    return Application.Current.MainPage.Navigation;
		    }
	    }

	    public IReadOnlyList<Page> ModalStack => Navigation.ModalStack;
	    public IReadOnlyList<Page> NavigationStack => Navigation.NavigationStack;

	    public event System.EventHandler<ElementEventArgs> ChildRemoved;

	    /// <summary>
	    /// Virtual so subclasses can extend how removals are re-raised; the original sender is
	    /// passed on unchanged.
	    /// </summary>
	    protected virtual void OnChildRemoved(object sender, ElementEventArgs e)
	    {
		    ChildRemoved?.Invoke(sender, e);
	    }

	    void MainPageChildRemoved(object sender, ElementEventArgs e)
	    {
		    OnChildRemoved(sender, e);
	    }

	    public void InsertPageBefore(Page page, Page before)
	    {
		    Navigation.InsertPageBefore(page, before);
	    }

	    public async Task<Page> PopAsync()
	    {
		    return await Navigation.PopAsync();
	    }

	    public async Task<Page> PopAsync(bool animated)
	    {
		    return await Navigation.PopAsync(animated);
	    }

	    public async Task<Page> PopModalAsync()
	    {
		    return await Navigation.PopModalAsync();
	    }

	    public async Task<Page> PopModalAsync(bool animated)
	    {
		    return await Navigation.PopModalAsync(animated);
	    }

	    public async Task PopToRootAsync()
	    {
		    await Navigation.PopToRootAsync();
	    }

	    public async Task PopToRootAsync(bool animated)
	    {
		    await Navigation.PopToRootAsync(animated);
	    }

	    public async Task PushAsync(Page page)
	    {
		    await Navigation.PushAsync(page);
	    }

	    public async Task PushAsync(Page page, bool animated)
	    {
		    await Navigation.PushAsync(page, animated);
	    }

	    public async Task PushModalAsync(Page page)
	    {
		    await Navigation.PushModalAsync(page);
	    }

	    public async Task PushModalAsync(Page page, bool animated)
	    {
		    await Navigation.PushModalAsync(page, animated);
	    }

	    public void RemovePage(Page page)
	    {
		    Navigation.RemovePage(page);
	    }

        /// <summary>
        /// The top of the stack is captured before the push, because afterwards Last() would return
        /// the new page; the captured page is then removed so back navigation cannot return to it.
        /// </summary>
        public async Task PushAndRemoveCurrentAsync(Page page)
        {
            // remove current page to prevent new page return to this page
            var currentPage = Navigation.NavigationStack.Last();

            // push the new page
            await PushAsync(page);

			if (currentPage != null)
            {
                // A failure to remove the old page is written to the console and swallowed, so the
                // push still completes normally.
                try
                {
                    Navigation.RemovePage(currentPage);
                }
                catch (System.Exception e)
                {
                    System.Console.WriteLine(e);
                }
            }
        }
    }
}
