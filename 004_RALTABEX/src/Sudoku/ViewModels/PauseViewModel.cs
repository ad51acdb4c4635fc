/*
 * Offers one bound command that pops the current page off the navigation stack.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using RALTABEX.Core.MVVM;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using Xamarin.Forms;
using INavigationService = RALTABEX.Core.MVVM.Xamarin.Navigation.INavigationService;

namespace RALTABEX.Sudoku.ViewModels
{
    public class PauseViewModel : ViewModelBase
    {
        #region Private properties

        private ICommand _pauseClickCommand;

        private readonly INavigationService navigationService;

        #endregion

        #region Public properties

        public ICommand PauseClickCommand
        {
            get => _pauseClickCommand;
            private set
            {
                if (Equals(_pauseClickCommand, value)) return;
                _pauseClickCommand = value;
                NotifyPropertyChanged(nameof(PauseClickCommand));
            }
        }

        #endregion

        #region Constructors

        public PauseViewModel(INavigationService navigationService)
        {
            // Command wraps an async lambda, so Execute returns once PopAsync starts and the pop
            // finishes later; the lambda reads the field only when invoked, which is why assigning
            // the field after the command still works.
            PauseClickCommand = new Command(async () => await OnPauseClicked());

            // A null service throws here rather than on the first tap.
            this.navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
        }

        #endregion

        #region Private methods

        private async Task OnPauseClicked()
        { 
            await navigationService.PopAsync();
        }

        #endregion
    }
}
