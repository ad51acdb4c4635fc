/*
 * Backs the pause overlay with a single async command that, when run, pops the current page off
 * the navigation stack; the navigation service is captured by the lambda rather than kept in a
 * field.
 */
using AsyncAwaitBestPractices.MVVM;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Xamarin.Navigation;
using System;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.ViewModels
{
    public class PauseViewModel : ViewModelBase
    {
        private IAsyncCommand _pauseClickCommand;

        public IAsyncCommand PauseClickCommand
        {
            get { return _pauseClickCommand; }
            private set
            {
                if (Equals(_pauseClickCommand, value))
                    return;

                _pauseClickCommand = value;
                NotifyPropertyChanged(nameof(PauseClickCommand));
            }
        }

        public PauseViewModel(INavigationService navigationService)
        {
            // AsyncCommand comes from AsyncAwaitBestPractices and awaits the pop.
            PauseClickCommand = new AsyncCommand(async () => await navigationService.PopAsync());
        }
    }
}
