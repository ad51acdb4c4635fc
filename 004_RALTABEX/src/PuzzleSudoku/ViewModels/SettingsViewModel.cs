/*
 * Backs the settings page. It offers a dark and a light theme, persists and applies the user's
 * pick, reopens the ads consent settings, shares the app, opens the developer's store page,
 * focuses a passed view and navigates back. The constructor fills the theme list and selects the
 * stored theme before building the commands; selecting a theme writes it to preferences and
 * switches the app resources through the theme service. SetResourceDictionary is public so
 * MainViewModel can apply the stored theme without showing this page.
 */
using RALTABEX.Core.MVVM.Commands;
using RALTABEX.Core.MVVM.Xamarin;
using RALTABEX.Core.Xamarin.Ads;
using RALTABEX.Core.Xamarin.Consent;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Core.Configurations;
using RALTABEX.Sudoku.Core.Enums;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Sudoku.Models;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using INavigationService = RALTABEX.Core.MVVM.Xamarin.Navigation.INavigationService;

namespace RALTABEX.PuzzleSudoku.ViewModels
{
    internal class SettingsViewModel : ViewModelXamarinPageBase
    {
        private readonly IResourceReaderService _resourceReaderService;
        private readonly IPreferences _preferences;
        private readonly IThemeService _themeService;
        private readonly IAdsService _adsService;
        private readonly IAdsConsentService _adsConsentService;
        /// <summary>
        /// Starts empty and is filled only by InitializeThemes, with Dark and then Light.
        /// </summary>
        private ObservableCollection<ThemeModel> themes = new ObservableCollection<ThemeModel>();
        private ICommand showPrivacyPoliciesCommand;
        private ICommand shareCommand;
        private ICommand showPickerCommand;
        private ICommand showOtherGamesCommand;
        private ICommand goBackCommand;
        private bool canShowMoreGames;
        private ThemeModel _selectedTheme;

        public ICommand ShowPrivacyPoliciesCommand
        {
            get => showPrivacyPoliciesCommand;
            private set
            {
                if (Equals(showPrivacyPoliciesCommand, value))
                {
                    return;
                }
                showPrivacyPoliciesCommand = value;
                NotifyPropertyChanged(nameof(ShowPrivacyPoliciesCommand));
            }
        }

        public ICommand ShareCommand
        {
            get => shareCommand;
            private set
            {
                if (Equals(shareCommand, value))
                {
                    return;
                }
                shareCommand = value;
                NotifyPropertyChanged(nameof(ShareCommand));
            }
        }

        public ICommand ShowPickerCommand
        {
            get => showPickerCommand;
            private set
            {
                if (Equals(showPickerCommand, value))
                {
                    return;
                }
                showPickerCommand = value;
                NotifyPropertyChanged(nameof(ShowPickerCommand));
            }
        }

        public ICommand ShowOtherGamesCommand
        {
            get => showOtherGamesCommand;
            private set
            {
                if (Equals(showOtherGamesCommand, value))
                {
                    return;
                }
                showOtherGamesCommand = value;
                NotifyPropertyChanged(nameof(ShowOtherGamesCommand));
            }
        }

        public ICommand GoBackCommand
        {
            get => goBackCommand;
            private set
            {
                if (Equals(goBackCommand, value))
                {
                    return;
                }
                goBackCommand = value;
                NotifyPropertyChanged(nameof(GoBackCommand));
            }
        }

        public ObservableCollection<ThemeModel> Themes
        {
            get => themes;
            set
            {
                // Compares against the current list through the getter; the same instance raises
                // no notification.
                if (Equals(Themes, value))
                {
                    return;
                }
                themes = value;
                NotifyPropertyChanged(nameof(Themes));
            }
        }

        public bool CanShowMoreGames
        {
            get => canShowMoreGames;
            set
            {
                if (canShowMoreGames == value)
                {
                    return;
                }
                canShowMoreGames = value;
                NotifyPropertyChanged(nameof(CanShowMoreGames));
            }
        }

        /// <summary>
        /// navigationService is captured by GoBackCommand and platformSpecificConfiguration is read
        /// once; neither is null-checked or stored.
        /// </summary>
        public SettingsViewModel(
            IPreferences preferences,
            IThemeService themeService,
            IAdsService adsService,
            IResourceReaderService resourceReaderService,
            INavigationService navigationService,
            IAdsConsentService adsConsentService,
            IPlatformSpecificConfiguration platformSpecificConfiguration)
        {
            _preferences = preferences
                ?? throw new System.ArgumentNullException(nameof(preferences));
            _themeService = themeService
                ?? throw new System.ArgumentNullException(nameof(themeService));
            _adsService = adsService
                ?? throw new System.ArgumentNullException(nameof(adsService));
            _resourceReaderService = resourceReaderService
                ?? throw new System.ArgumentNullException(nameof(resourceReaderService));
            _adsConsentService = adsConsentService
                ?? throw new System.ArgumentNullException(nameof(adsConsentService));
            // Runs before the commands are built; when a stored theme matches, setting
            // SelectedTheme there already saves and applies it.
            InitializeThemes();
            ShowPrivacyPoliciesCommand = new CommandAsync(ShowSettingsConsent);
            ShareCommand = new CommandAsync(OnShareClick);
            // The view arrives as the command parameter; a null view is ignored.
            ShowPickerCommand = new RALTABEX.Core.MVVM.Commands.Command<View>(view =>
            {
                view?.Focus();
            });
            // Opens the developer page address with the Xamarin.Essentials Launcher.
            ShowOtherGamesCommand = new RALTABEX.Core.MVVM.Commands.Command(async () =>
            {
                await Launcher.OpenAsync("https://play.google.com/store/apps/developer?id=Sample+Studio");
            });
            GoBackCommand = new RALTABEX.Core.MVVM.Commands.Command(async () =>
            {
                await navigationService.PopAsync();
            });

            // Copied once from the platform configuration.
            CanShowMoreGames = platformSpecificConfiguration.CanShowMoreGamesInSettings;
        }

        /// <summary>
        /// Builds the same share request as the main page: resource text followed by a colon,
        /// resource title and the store link.
        /// </summary>
        private async Task OnShareClick()
        {
            var shareTextRequest = new ShareTextRequest
            {
                Text = _resourceReaderService.Get("DownloadAppFromGooglePlay") + ":",
                Title = _resourceReaderService.Get("ShareApp"),
                Uri = "https://play.google.com/store/apps/details?id=com.samplestudio.sudoku"
            };
            await Share.RequestAsync(shareTextRequest);
        }

        private async Task ShowSettingsConsent()
        {
            // Both handlers are attached before the dialog opens; whichever fires detaches both,
            // so one answer updates the ads setting.
            _adsConsentService.PersonalAdsSelected += PersonalAdsSelected;
            _adsConsentService.NonPersonalAdsSelected += NonPersonalAdsSelected;
            await _adsConsentService.ShowSettingsConsent(
                "http://www.samplestudio.example/appterms/sudoku-terms-and-conditions.html",
                "http://www.samplestudio.example/privacypolicies/sudoku-free-privacy-policy.html");
        }

        public ThemeModel SelectedTheme
        {
            get => _selectedTheme;
            set
            {
                // Returns early on the same instance; while the field is still null, a null value
                // also returns here and no theme is applied.
                if (Equals(_selectedTheme, value))
                {
                    return;
                }

                // Saving and applying happen only when Set reports a change; value must be
                // non-null at that point because value.Theme is read.
                if (Set(ref _selectedTheme, value))
                {
                    _preferences.SetSelectedTheme(value.Theme);
                    SetResourceDictionary(value.Theme);
                }
                // Raised after Set, whatever Set returned.
                NotifyPropertyChanged(nameof(SelectedTheme));
            }
        }

        private void InitializeThemes()
        {
            Themes.Add(new ThemeModel(Theme.Dark, _resourceReaderService.Get("Dark")));
            Themes.Add(new ThemeModel(Theme.Light, _resourceReaderService.Get("Light")));
            // A stored theme other than Dark or Light finds no match, so the result is null and
            // SelectedTheme stays unset. A match goes through the setter, so the stored value is
            // written back and applied.
            SelectedTheme = Themes.FirstOrDefault(x => x.Theme == this._preferences.GetSelectedTheme());
        }

        /// <summary>
        /// Non-personal answer: detaches both handlers and turns personalised ads off; no
        /// acceptance preference is written here.
        /// </summary>
        private void NonPersonalAdsSelected(object sender, System.EventArgs e)
        {
            _adsConsentService.PersonalAdsSelected -= PersonalAdsSelected;
            _adsConsentService.NonPersonalAdsSelected -= NonPersonalAdsSelected;
            _adsService.CanShowPersonalAds = false;
        }

        /// <summary>
        /// Personal answer: detaches both handlers and turns personalised ads on.
        /// </summary>
        private void PersonalAdsSelected(object sender, System.EventArgs e)
        {
            _adsConsentService.PersonalAdsSelected -= PersonalAdsSelected;
            _adsConsentService.NonPersonalAdsSelected -= NonPersonalAdsSelected;
            _adsService.CanShowPersonalAds = true;
        }

        /// <summary>
        /// A null argument means the stored theme is read instead. For example, with no argument
        /// and Light stored, SetLightMode is called; Dark or any other value calls SetDarkMode.
        /// </summary>
        public void SetResourceDictionary(Theme? selectedTheme = null)
        {
            var theme = selectedTheme  ?? this._preferences.GetSelectedTheme();
            switch (theme)
            {
                case Theme.Light:
                    _themeService.SetLightMode();
                    break;
                case Theme.Dark:
                    _themeService.SetDarkMode();
                    break;
                // Any unrecognised theme falls back to dark mode.
                default:
                    _themeService.SetDarkMode();
                    break;
            }
        }
    }
}
