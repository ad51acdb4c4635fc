/*
 * INavigationService that forwards each navigation call to the INavigation of the application's
 * current MainPage. The MainPage is looked up again on every access, so a replaced MainPage is
 * picked up. Besides the pass-through members it adds PushAndRemoveCurrentAsync, which pushes a
 * new page and then removes the page that was on top, leaving the stack the same height as before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.Core.Services.Implementations
{
    public class NavigationService : INavigationService
    {
        /// <summary>
        /// Needs Application.Current and its MainPage to be set; otherwise this access throws a
        /// NullReferenceException.
        /// </summary>
        private INavigation Navigation
        {
            get
            {
                return Application.Current.MainPage.Navigation;
            }
        }

        public IReadOnlyList<Page> ModalStack
        {
            get
            {
                return Navigation.ModalStack;
            }
        }

        public IReadOnlyList<Page> NavigationStack
        {
            get
            {
                return Navigation.NavigationStack;
            }
        }

        public void InsertPageBefore(Page page, Page before)
        {
            Navigation.InsertPageBefore(page, before);
        }

        public async Task<Page> PopAsync()
        {
            // Awaits the pop and returns the page taken off the top of the stack.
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

        public async Task PushAndRemoveCurrentAsync(Page page)
        {
            // The top page is read before the push, because afterwards Last() would return the new
            // page; Last() throws on an empty stack, so at least one page must already be on the
            // navigation stack.
            var currentPage = NavigationStack.Last();

            // Pushing before removing keeps a page on screen for the whole switch.
            await PushAsync(page);

            if (currentPage != null)
            {
                try
                {
                    Navigation.RemovePage(currentPage);
                }
                catch(Exception e)
                {
                    Console.WriteLine(e);
                }
            }
        }
    }
}
