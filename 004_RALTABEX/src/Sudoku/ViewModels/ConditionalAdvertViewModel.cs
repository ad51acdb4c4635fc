/*
 * Exposes, for binding, whether personalised ads may be shown and the main-page banner id. The ad
 * permission is read at construction and read again from the ads service each time MainViewModel
 * publishes the page-appearing message, so a change made elsewhere reaches the view on the next
 * appearance.
 */
using System;
using RALTABEX.Core.MVVM;
using RALTABEX.Core.MVVM.Xamarin.Messages;
using RALTABEX.Core.Xamarin.Ads;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.PuzzleSudoku.ViewModels;
using Xamarin.Forms;

namespace RALTABEX.Sudoku.ViewModels
{
    public class ConditionalAdvertViewModel : ViewModelBase
    {
        #region Private types

        private readonly IAdsService _adsService;

        #endregion

        #region Private properties

        private bool _showPersonalAds;
        private string _mainPageAdBannerId;

        #endregion

        #region Constructors

        public ConditionalAdvertViewModel(IAdsService adsService, IPlatformSpecificConfiguration platformSpecificConfiguration)
        {
            _adsService = adsService ?? throw new ArgumentNullException(nameof(adsService));
            // The subscription holds this instance as subscriber; only PageAppearingEvent messages
            // sent by a MainViewModel reach OnPageAppearing.
            MessagingCenter.Instance.Subscribe<MainViewModel>(this, GlobalMessages.PageAppearingEvent, OnPageAppearing);

            ShowPersonalAds = _adsService.CanShowPersonalAds;
            // The banner id is read once here, and the configuration object is not kept after
            // construction.
            MainPageAdBannerId = platformSpecificConfiguration.MainPageBannerId;
        }

        #endregion

        #region Private methods

        private void OnPageAppearing(MainViewModel sender)
        {
            ShowPersonalAds = _adsService.CanShowPersonalAds;
        } 

        #endregion

        #region Public properties

        public bool ShowPersonalAds
        {
            get => _showPersonalAds;
            set
            {
                // Equal values return early, so no PropertyChanged fires when the refreshed
                // permission is unchanged.
                if (_showPersonalAds == value) return;
                _showPersonalAds = value;
                NotifyPropertyChanged(nameof(ShowPersonalAds));
            }
        }

        public string MainPageAdBannerId
        {
            get => _mainPageAdBannerId;
            set
            {
                if (string.Equals(_mainPageAdBannerId, value, StringComparison.Ordinal)) return;
                _mainPageAdBannerId = value;
                NotifyPropertyChanged(nameof(MainPageAdBannerId));
            }
        }

        #endregion
    }
}
