/*
 * Backs the settings page: theme choice, sharing, the privacy and ads consent dialog, a link out
 * to more games, and back navigation. At construction it fills the theme list with localized names
 * and selects the stored theme, which also applies it through the theme service. The consent
 * command attaches handlers just before showing the dialog; the first answer removes both handlers
 * and stores only the personalization choice, which MainViewModel reads the next time the main
 * page appears. Visibility of the more-games and share entries is copied once from the platform
 * configuration.
 */
using RALTABEX.Core.MVVM.Commands;
using RALTABEX.Core.MVVM.Xamarin;
using RALTABEX.Xamarin.WordSearch.Configurations;
using RALTABEX.Xamarin.WordSearch.Enums;
using RALTABEX.Xamarin.WordSearch.Models;
using RALTABEX.Xamarin.WordSearch.Services;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RALTABEX.Core.Xamarin.Consent;
using RALTABEX.Core.MVVM.Xamarin.Navigation;
using Xamarin.Essentials;
using View = Xamarin.Forms.View;
using Share = Xamarin.Essentials.Share;

namespace RALTABEX.Xamarin.WordSearch.ViewModels
{
    public class SettingsViewModel : ViewModelXamarinPageBase
    {
        /// <summary>
        /// Created with the field so that InitializeThemes can add to it during construction
        /// without a null check.
        /// </summary>
        private ObservableCollection<ThemeModel> _themes = new ObservableCollection<ThemeModel>();
        private ThemeModel _selectedTheme;
        private readonly IThemeService _themeService;
        private readonly IResourceReaderService _resourceReaderService;
        private readonly IPreferencesService _preferencesService;
        private readonly IAdsConsentService _adsConsentService;
        private readonly IPlatformSpecificConfiguration _platformSpecificConfiguration;

        private bool _canShowMoreGames;
        private bool _canShowShareApp;

        private ICommand _showPrivacyPoliciesCommand;
        private ICommand _shareCommand;
        private ICommand _showPickerCommand;
        private ICommand _showOtherGamesCommand;
        private ICommand _goBackCommand;

        public ICommand ShowPrivacyPoliciesCommand
        {
            get { return _showPrivacyPoliciesCommand; }
            private set
            {
                if (Equals(_showPrivacyPoliciesCommand, value))
                    return;

                _showPrivacyPoliciesCommand = value;
                NotifyPropertyChanged(nameof(ShowPrivacyPoliciesCommand));
            }
        }

        public ICommand ShareCommand
        {
            get { return _shareCommand; }
            private set
            {
                if (Equals(_shareCommand, value))
                    return;

                _shareCommand = value;
                NotifyPropertyChanged(nameof(ShareCommand));
            }
        }

        public ICommand ShowPickerCommand
        {
            get { return _showPickerCommand; }
            private set
            {
                if (Equals(_showPickerCommand, value))
                    return;

                _showPickerCommand = value;
                NotifyPropertyChanged(nameof(ShowPickerCommand));
            }
        }

        public ICommand ShowOtherGamesCommand
        {
            get { return _showOtherGamesCommand; }
            private set
            {
                if (Equals(_showOtherGamesCommand, value))
                    return;

                _showOtherGamesCommand = value;
                NotifyPropertyChanged(nameof(ShowOtherGamesCommand));
            }
        }

        public ICommand GoBackCommand
        {
            get { return _goBackCommand; }
            private set
            {
                if (Equals(_goBackCommand, value))
                    return;

                _goBackCommand = value;
                NotifyPropertyChanged(nameof(GoBackCommand));
            }
        }

        public ObservableCollection<ThemeModel> Themes
        {
            get { return _themes; }
            set
            {
                if (Equals(Themes, value))
                    return;

                _themes = value;
                NotifyPropertyChanged(nameof(Themes));
            }
        }

        /// <summary>
        /// Selecting a theme applies it at once through the theme service; the preference key
        /// itself is not written here.
        /// </summary>
        public ThemeModel SelectedTheme
        {
            get { return _selectedTheme; }
            set
            {
                if (Equals(_selectedTheme, value))
                    return;

                if (Set(ref _selectedTheme, value))
                {
                    // This runs only when the selected item actually changes. For example, if the
                    // stored theme matches no list entry, FirstOrDefault yields null, the early
                    // return fires because the field is also null, and SetTheme is not called.
                    _themeService.SetTheme(value.Theme);
                }

                NotifyPropertyChanged(nameof(SelectedTheme));
            }
        }

        public bool CanShowMoreGames
        {
            get { return _canShowMoreGames; }
            set
            {
                if (_canShowMoreGames == value)
                    return;

                _canShowMoreGames = value;
                NotifyPropertyChanged(nameof(CanShowMoreGames));
            }
        }

        public bool CanShowShareApp
        {
            get { return _canShowShareApp; }
            set
            {
                if (_canShowShareApp == value)
                    return;

                _canShowShareApp = value;
                NotifyPropertyChanged(nameof(CanShowShareApp));
            }
        }

        /// <summary>
        /// Every injected service except the navigation service is null-checked and stored before
        /// InitializeThemes runs, since selecting a theme calls the theme service and building the
        /// list calls the resource reader.
        /// </summary>
        public SettingsViewModel(IPreferencesService preferencesService, IThemeService themeService, IResourceReaderService resourceReaderService, IAdsConsentService adsConsentService, INavigationService navigationService, IPlatformSpecificConfiguration platformSpecificConfiguration)
        {
            _preferencesService = preferencesService ?? throw new ArgumentNullException(nameof(preferencesService));
            _themeService = themeService ?? throw new ArgumentNullException(nameof(themeService));
            _resourceReaderService = resourceReaderService ?? throw new ArgumentNullException(nameof(resourceReaderService));
            _adsConsentService = adsConsentService ?? throw new ArgumentNullException(nameof(adsConsentService));
            _platformSpecificConfiguration = platformSpecificConfiguration ?? throw new ArgumentNullException(nameof(platformSpecificConfiguration));

            InitializeThemes();

            ShowPrivacyPoliciesCommand = new CommandAsync(ShowSettingsConsent);
            ShareCommand = new CommandAsync(OnShareClick);
            // Gives focus to the view passed as the command parameter; a null parameter does
            // nothing because of the null-conditional call.
            ShowPickerCommand = new Command<View>(view => view?.Focus());

            // Opens a fixed developer-page URL outside the app through Xamarin.Essentials
            // Launcher.
            ShowOtherGamesCommand = new Command(
                async () => 
                    await Launcher.OpenAsync("https://play.google.com/store/apps/developer?id=Example+Games"));

            // The navigation service is captured only by this lambda and is not kept in a field.
            GoBackCommand = new Command(async () => await navigationService.PopAsync());
            
            // Read once at construction; a change in the configuration is not reflected until a
            // new SettingsViewModel is created.
            CanShowMoreGames = _platformSpecificConfiguration.CanShowMoreGamesInSettings;
            CanShowShareApp = _platformSpecificConfiguration.CanShowShareApp;
        }

        /// <summary>
        /// Same request as in MainPageTitleViewModel: a fixed text, title and store link passed to
        /// the platform share sheet.
        /// </summary>
        private async Task OnShareClick()
        {
            var message = new ShareTextRequest
            {
                Text = "Download the application from Google Play:",
                Title = "Share game..",
                Uri = "https://play.google.com/store/apps/details?id=raltabex.wordsearch.word.search.brain.puzzle.free.offline"
            };

            await Share.RequestAsync(message);
        }

        /// <summary>
        /// Handlers are attached on each run, and removed once an answer arrives, so the dialog
        /// reports back to this instance and nothing stays attached after the answer.
        /// </summary>
        private async Task ShowSettingsConsent()
        {
            _adsConsentService.PersonalAdsSelected += PersonalAdsSelected;
            _adsConsentService.NonPersonalAdsSelected += NonPersonalAdsSelected;

            await _adsConsentService.ShowSettingsConsent("http://www.puzzle-apps.example/appterms/word-search-terms-and-conditions.html", "http://www.puzzle-apps.example/privacypolicies/wordsearch-free-privacy-policy.html");
        }

        /// <summary>
        /// Unlike the handlers in MainViewModel, these store only the personalization flag and
        /// leave the terms acceptance as it is.
        /// </summary>
        private void NonPersonalAdsSelected(object sender, EventArgs e)
        {
            _adsConsentService.PersonalAdsSelected -= PersonalAdsSelected;
            _adsConsentService.NonPersonalAdsSelected -= NonPersonalAdsSelected;
            Preferences.Set(Constants.AdsPersonalizationKey, false);
        }

        private void PersonalAdsSelected(object sender, EventArgs e)
        {
            _adsConsentService.PersonalAdsSelected -= PersonalAdsSelected;
            _adsConsentService.NonPersonalAdsSelected -= NonPersonalAdsSelected;
            Preferences.Set(Constants.AdsPersonalizationKey, true);
        }

        /// <summary>
        /// Display names come from the resource reader under the enum member names, for example the
        /// key Dark for Theme.Dark.
        /// </summary>
        private void InitializeThemes()
        {
            Themes.Add(new ThemeModel(Theme.Dark, _resourceReaderService.Get(Theme.Dark.ToString())));
            Themes.Add(new ThemeModel(Theme.Light, _resourceReaderService.Get(Theme.Light.ToString())));

            // The stored theme from the preferences service picks which of the two entries is
            // selected, and assigning it applies that theme.
            SelectedTheme = this.Themes.FirstOrDefault(x => x.Theme == _preferencesService.GetSelectedTheme());
        }
    }
}
