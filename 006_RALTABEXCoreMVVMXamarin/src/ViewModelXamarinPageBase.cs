/*
 * Base view model for pages that exposes commands for appearing, disappearing, back-button and
 * orientation-change notifications and mirrors the device orientation in two bindable flags. Each
 * command calls a virtual hook that derived view models can override; only the orientation hook
 * has a body, which re-reads the main display orientation. The commands are created in the
 * constructor and can be bound from a view, for example through PageAppearingBehavior.
 */
using System.Windows.Input;
using RALTABEX.Core.MVVM.Commands;
using Xamarin.Essentials;

namespace RALTABEX.Core.MVVM.Xamarin
{
    public class ViewModelXamarinPageBase : ViewModelBase
    {
        #region Properties
        
        #region Commands

        /// <summary>
        /// Returns the method to reset
        /// <see cref="ViewModelXamarinPageBase.IsPortrait"/>
        /// and <see cref="ViewModelXamarinPageBase.IsLandscape"/> 
        /// </summary>
        public ICommand ScreenOrientationChangedCommand { get; protected set; }

        #endregion

        public ICommand PageAppearingCommand { get; protected set; }

        public ICommand PageDisappearingCommand { get; protected set; }

        public ICommand BackButtonPressedCommand { get; protected set; }

        #endregion

        #region Fieldmembers

        private bool _isLandscape;
        private bool _isPortrait;

        #endregion

        #region Ctors

        public ViewModelXamarinPageBase()
        {
            ScreenOrientationChangedCommand = new Command(OnScreenOrientationChanged);
            PageAppearingCommand = new Command(OnPageAppearing);
            PageDisappearingCommand = new Command(OnPageDisappearing);
            BackButtonPressedCommand = new Command(OnBackButtonPressed);
            // Both flags are derived from the display orientation, so an orientation that is
            // neither portrait nor landscape, such as Unknown, leaves both false.
            IsPortrait = DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Portrait;
            IsLandscape = DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Landscape;
        }

        #endregion

        #region Properties

        #region Bool values 

        public bool IsLandscape
        {
            get => _isLandscape;
            set => Set(ref _isLandscape, value);
        }

        public bool IsPortrait
        {
            get => _isPortrait;
            set => Set(ref _isPortrait, value);
        }

        #endregion

        #endregion

        #region Methods

        #region Protected events

        /// <summary>
        /// Overrides should call the base to keep IsPortrait and IsLandscape current; the command
        /// wraps a parameterless action, so any command parameter is ignored.
        /// </summary>
        protected virtual void OnScreenOrientationChanged()
        {
            IsPortrait = DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Portrait;
            IsLandscape = DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Landscape;
        }

        /// <summary>
        /// These hooks are empty, so overrides need not call the base.
        /// </summary>
        protected virtual void OnPageDisappearing()
        {

        }

        protected virtual void OnPageAppearing()
        {
            
        }

        protected virtual void OnBackButtonPressed()
        {
            
        }




        #endregion

        #endregion

    }
}
