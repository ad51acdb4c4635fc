/*
 * Drives the whole Word Search app through AppDriver, by tapping buttons, images and commands and
 * by sending touch gestures to the board canvas. Helpers read the screen: the found counter, the
 * word list, the timer label and the native ad banner. Preferences live in a per-test folder, and
 * AppDriver.Start can be called again to restart the app on the same saved preferences. Play
 * Games, Share and Launcher results are read back from the objects they record into. Most tests
 * must answer the consent page first, and signing in has to happen before a game for the score to
 * be submitted.
 */
using System;
using System.Linq;
using Android.Gms.Ads;
using Android.Views;
using Google.Ads.Mediation.Admob;
using RALTABEX.Core.Xamarin.Consent.Views;
using RALTABEX.Xamarin.WordSearch.Controls;
using RALTABEX.Xamarin.WordSearch.Enums;
using RALTABEX.Xamarin.WordSearch.Resources.ResourceDictionaries;
using RALTABEX.Xamarin.WordSearch.ViewModels;
using RALTABEX.Xamarin.WordSearch.Views;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Essentials;
using GooglePlayGames;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using Xamarin.Forms;
using Xunit;

namespace RALTABEX.Tests
{
    public class WordSearchJobTests : IDisposable
    {
        /// <summary>
        /// Each test gets a new folder, so the consent answer, theme and banner-click time written
        /// by one test are absent in the next.
        /// </summary>
        readonly string _dataDir = TestData.UseFreshPreferences();

        public void Dispose() => TestData.Delete(_dataDir);

        /// <summary>
        /// On empty preferences the consent page is shown first, as the first test checks.
        /// Answering it leaves the main page for the steps that follow.
        /// </summary>
        static AppDriver StartAnswered()
        {
            var app = AppDriver.Start("wordsearch");
            app.TapButton("Yes, continue to see relevant ads");
            return app;
        }

        /// <summary>
        /// Only the portrait page is awaited here, so a landscape game has to be started without
        /// this helper.
        /// </summary>
        static void NewGame(AppDriver app, string difficulty)
        {
            app.TapButton(difficulty);
            app.WaitFor<GamePortraitPage>();
        }

        /// <summary>
        /// The first Label of the top line shows the count as "found / total", for example "0 / 9".
        /// </summary>
        static string Counter(AppDriver app) => app.Find<BoardTopLineView>().Descendants().OfType<Label>().First().Text;

        /// <summary>
        /// Single requires each list item to hold exactly one Label. The labels come back in list
        /// order.
        /// </summary>
        static Label[] Words(AppDriver app) =>
            app.Screen.Descendants().OfType<WordListItemView>().Select(v => v.Descendants().OfType<Label>().Single()).ToArray();

        static string Time(AppDriver app) => Time(app.Screen);

        /// <summary>
        /// The Page overload reads a page kept from earlier, such as the game page while the pause
        /// view is on screen.
        /// </summary>
        static string Time(Page game) => game.Descendants().OfType<GamePageTitlePortraitView>().First().Descendants().OfType<Label>().First().Text;

        /// <summary>Where a listed word lies on the board: its first and last letter.</summary>
        static (CellViewModel First, CellViewModel Last) Find(CellViewModel[,] cells, string word)
        {
            // The array is indexed [column, row], so dimension 0 is the column count.
            int columns = cells.GetLength(0), rows = cells.GetLength(1);
            for (int x = 0; x < columns; x++)
                for (int y = 0; y < rows; y++)
                    for (int dx = -1; dx <= 1; dx++)
                        for (int dy = -1; dy <= 1; dy++)
                        {
                            // End cell of the word from (x, y) in direction (dx, dy). For example,
                            // a 4-letter word from (1,1) going (1,-1) ends at (4,-2), which the
                            // bounds check rejects before any letter is read.
                            int ex = x + dx * (word.Length - 1), ey = y + dy * (word.Length - 1);
                            // Both ends lie on the board and the path between them is straight, so
                            // every cell read by the letter check has a valid index.
                            if ((dx != 0 || dy != 0) && ex >= 0 && ex < columns && ey >= 0 && ey < rows
                                && Enumerable.Range(0, word.Length).All(i => cells[x + i * dx, y + i * dy].Value == word[i]))
                                return (cells[x, y], cells[ex, ey]);
                        }
            // Throwing makes Assert.All fail when a listed word cannot be found on the board.
            throw new InvalidOperationException(word + " is not on the board");
        }

        /// <summary>A finger pressed on one cell, moved to another and lifted.</summary>
        static void Drag(AppDriver app, CellViewModel from, CellViewModel to)
        {
            var canvas = app.Find<SKCanvasView>();
            // Cell centres are in view units, while touches are in canvas pixels. For example, a
            // 1050-pixel canvas in a 350-unit view gives 3, so a centre at 50 becomes 150.
            var pixels = canvas.CanvasSize.Width / canvas.Width;
            // The same touch id is used for all three events so they form one gesture. The contact
            // flag is false only on release.
            void Touch(SKTouchAction action, CellViewModel cell) =>
                ((ISKCanvasViewController)canvas).OnTouch(new SKTouchEventArgs(1, action,
                    new SKPoint((float)(cell.GetCenterX() * pixels), (float)(cell.GetCenterY() * pixels)), action != SKTouchAction.Released));
            Touch(SKTouchAction.Pressed, from);
            // The move jumps straight to the end cell, with no intermediate points.
            Touch(SKTouchAction.Moved, to);
            Touch(SKTouchAction.Released, to);
            // This lets the app handle the gesture before a test reads the counter or the word
            // list.
            app.Settle(50);
        }

        static CellViewModel[,] Cells(AppDriver app) => app.Find<TwoDimensionalBindingGrid>().TwoDimensionalArray;

        [Fact]
        public void StartShowsTheMainPageWithTheSavedThemeAndAsksForConsentOnce()
        {
            var app = AppDriver.Start("wordsearch");
            // VisiblePage is the main page while Screen shows the consent page on top of it.
            Assert.IsType<MainPage>(app.Platform.VisiblePage);
            Assert.IsType<MainViewModel>(app.Platform.VisiblePage.BindingContext);
            Assert.IsType<LightThemeResourceDictionary>(Application.Current.Resources.MergedDictionaries.Single());
            Assert.IsType<AdsConsentPage>(app.Screen);

            app.TapButton("No, see ads that are less relevant");
            // The default is true, so a missing key would also fail; the answer must have been
            // stored as false.
            Assert.False(Preferences.Get("AdsPersonalizationPreference", true));

            new RALTABEX.Xamarin.WordSearch.Services.Implementations.PreferencesService().SetSelectedTheme(Theme.Dark);
            // Restarting after a stored answer goes straight to the main page, which shows that
            // consent is asked only once.
            app = AppDriver.Start("wordsearch");
            Assert.IsType<MainPage>(app.Screen);
            Assert.IsType<DarkThemeResourceDictionary>(Application.Current.Resources.MergedDictionaries.Single());
            // The earlier "No" answer puts npa = "1" into the AdMob network extras of the banner
            // request.
            Assert.Equal("1", Banner(app).Request.GetNetworkExtrasBundle(Java.Lang.Class.FromType(typeof(AdMobAdapter))).GetString("npa"));
        }

        [Fact]
        public void NewGameShowsABoardHoldingItsWordsAndRunsTheTimer()
        {
            var app = StartAnswered();
            NewGame(app, "Easy");

            var cells = Cells(app);
            // An Easy game has a 7 by 7 board and 9 words.
            Assert.Equal((7, 7), (cells.GetLength(0), cells.GetLength(1)));
            Assert.Equal(9, Words(app).Length);
            Assert.All(Words(app), w => Find(cells, w.Text));
            Assert.Equal("0 / 9", Counter(app));
            var started = Time(app);
            // This polls for up to 3 seconds until the timer label changes.
            Assert.True(app.Platform.RunUntil(() => Time(app) != started, TimeSpan.FromSeconds(3)));
        }

        [Fact]
        public void TurnedScreenStartsTheLandscapeGamePage()
        {
            var app = StartAnswered();
            // The width is greater than the height, so the Expert game opens the landscape page
            // with a 16 by 14 board.
            app.Platform.SetScreenSize(new Size(731, 411));
            app.TapButton("Expert");
            app.WaitFor<GameLandscapePage>();
            var cells = Cells(app);
            Assert.Equal((16, 14), (cells.GetLength(0), cells.GetLength(1)));
        }

        [Fact]
        public void DraggingAcrossAListedWordMarksAndCountsItButNotANonWord()
        {
            var app = StartAnswered();
            NewGame(app, "Medium");
            var cells = Cells(app);
            var word = Words(app).First().Text;

            // A two-cell drag at the corner is expected not to match any listed word, so the count
            // stays at zero out of 12.
            Drag(app, cells[0, 0], cells[0, 1]);
            Assert.Equal("0 / 12", Counter(app));

            var (first, last) = Find(cells, word);
            Drag(app, first, last);
            Assert.Equal("1 / 12", Counter(app));
            Assert.Equal(TextDecorations.Strikethrough, Words(app).Single(w => w.Text == word).TextDecorations);

            // Dragging an already found word again must not raise the count.
            Drag(app, first, last);
            Assert.Equal("1 / 12", Counter(app));
        }
    
        /// <summary>
        /// The global instance is the same object the app uses, so its recorded Scores and Shown
        /// can be checked here.
        /// </summary>
        static PlayGamesLeaderboardService PlayGames =>
            (PlayGamesLeaderboardService)DependencyService.Get<ILeaderboardService>(DependencyFetchTarget.GlobalInstance);

        static void SignIn(AppDriver app)
        {
            app.TapImage("account_circle.svg");
            var login = app.WaitFor<LoginPage>();
            // The login page is given time to settle, and then the test waits for the sign-in
            // button to become enabled before tapping it.
            app.Settle(200);
            var button = login.Descendants().OfType<GoogleSignInButton>().Single();
            Assert.True(app.Platform.RunUntil(() => button.IsEnabled));
            app.Tap(button);
            // The button is disabled once it is tapped, which shows that the sign-in took effect.
            Assert.False(button.IsEnabled);
            app.TapCommand("GoBackCommand");
            app.WaitFor<MainPage>();
            // The trophy appears only after sign-in; the last test checks that it is hidden
            // before.
            Assert.True(app.Platform.RunUntil(() => app.ImageShown("trophy_white.svg")));
        }

        [Fact]
        public void FindingTheLastWordEndsTheGameWithTheTimeAndSubmitsTheScoreWhenSignedIn()
        {
            var app = StartAnswered();
            SignIn(app);
            NewGame(app, "Easy");
            var cells = Cells(app);
            // Waiting over a second makes the submitted time at least 1000 ms, as asserted below.
            app.Settle(1100);

            // ToList takes the words before any drag, because the list can change while words are
            // being found.
            foreach (var word in Words(app).Select(w => w.Text).ToList())
            {
                var (first, last) = Find(cells, word);
                Drag(app, first, last);
            }

            var end = app.WaitFor<EndGamePage>();
            Assert.Contains(end.Descendants().OfType<Label>(), l => l.Text == "Successfully completed!");
            // Exactly one label's formatted text must start with "Your time: ".
            var shown = end.Descendants().OfType<Label>().Select(l => l.FormattedText?.ToString()).Single(t => t?.StartsWith("Your time: ") == true);
            Assert.True(PlayGames.Scores["YOUR_EASY_LEADERBOARD_ID"] >= 1000);
            // The submitted score in milliseconds must match the time shown. For example, 65400 ms
            // is displayed as "01:05".
            Assert.Equal("Your time: " + TimeSpan.FromMilliseconds(PlayGames.Scores["YOUR_EASY_LEADERBOARD_ID"]).ToString("mm\\:ss"), shown);
            app.TapImage("trophy_white.svg");
            // The end page's trophy opens the Easy leaderboard, while the main page's trophy opens
            // "all".
            Assert.Equal("YOUR_EASY_LEADERBOARD_ID", PlayGames.Shown.Last());
            app.TapButton("Ok");
            app.WaitFor<MainPage>();
        }

        [Fact]
        public void PauseStopsTheTimerAndBackReturnsToTheMainMenu()
        {
            var app = StartAnswered();
            NewGame(app, "Hard");
            app.Settle(1100);

            // A reference to the game page is kept because Screen becomes the pause view.
            var game = app.Screen;
            app.TapCommand("PauseClickCommand");
            app.WaitFor<PauseView>();
            var paused = Time(game);
            // Waiting 1.3 s would change a running seconds display, so an equal label proves the
            // timer is paused.
            app.Settle(1300);
            Assert.Equal(paused, Time(game));
            app.TapImage("outline_play_circle_filled_black.svg");
            app.WaitFor<GamePortraitPage>();
            // Resuming continues from the paused time, and the label then advances again.
            Assert.Equal(paused, Time(app));
            Assert.True(app.Platform.RunUntil(() => Time(app) != paused, TimeSpan.FromSeconds(3)));

            app.TapCommand("GoBackCommand");
            app.WaitFor<MainPage>();
            // Starting a new game afterwards shows the main menu works normally after leaving a
            // game.
            NewGame(app, "Easy");
        }

        [Fact]
        public void SettingsApplyTheThemeNowAndAtTheNextStartAndOfferPrivacyShareAndMoreGames()
        {
            var app = StartAnswered();
            app.TapImage("baseline_settings_white.svg");
            var settings = app.WaitFor<SettingsPage>();

            var picker = settings.Descendants().OfType<Picker>().Single();
            picker.SelectedIndex = picker.Items.IndexOf("Dark");
            // The theme changes as soon as the picker changes, without a restart.
            Assert.IsType<DarkThemeResourceDictionary>(Application.Current.Resources.MergedDictionaries.Single());

            app.TapImage("filled_lock.svg");
            Assert.IsType<AdsConsentSettingsPage>(app.Screen);
            app.TapButton("No, see ads that are less relevant");
            Assert.False(Preferences.Get("AdsPersonalizationPreference", true));

            app.TapImage("share_white.svg");
            // The share request carries the app's store link.
            Assert.Equal("https://play.google.com/store/apps/details?id=raltabex.wordsearch.word.search.brain.puzzle.free.offline", Share.Requests.Last().Uri);
            app.TapImage("game_controller_outline_white.svg");
            // The more-games button opens the developer page through Launcher.
            Assert.Equal("https://play.google.com/store/apps/developer?id=Example+Games", Launcher.Opened.Last());
            app.TapCommand("GoBackCommand");
            app.WaitFor<MainPage>();

            // After a restart the Dark theme chosen in settings is still applied.
            AppDriver.Start("wordsearch");
            Assert.IsType<DarkThemeResourceDictionary>(Application.Current.Resources.MergedDictionaries.Single());
        }

        /// <summary>
        /// This takes the native AdView from the renderer of the forms AdMobView.
        /// </summary>
        static AdView Banner(AppDriver app) =>
            (AdView)global::Xamarin.Forms.Platform.Android.Platform.GetRenderer(app.Find<AdMobView>()).View;

        [Fact]
        public void MainPageSharesSignsInShowsLeaderboardsAndHidesTheBannerForTwelveHoursAfterAClick()
        {
            var app = StartAnswered();
            app.TapImage("share_white.svg");
            Assert.Equal("Share game..", Share.Requests.Last().Title);
            Assert.False(app.ImageShown("trophy_white.svg"));

            SignIn(app);
            app.TapImage("trophy_white.svg");
            Assert.Equal("all", PlayGames.Shown.Last());

            var banner = Banner(app);
            Assert.Equal("YOUR_ADMOB_AD_UNIT_ID", banner.AdUnitId);
            // With personalized ads accepted, the request has no AdMob extras at all.
            Assert.Null(banner.Request.GetNetworkExtrasBundle(Java.Lang.Class.FromType(typeof(AdMobAdapter))));
            Assert.Equal(ViewStates.Visible, banner.Visibility);
            // A banner click hides the banner, and it stays hidden after a restart.
            Assert.True(banner.PerformClick());
            Assert.Equal(ViewStates.Gone, banner.Visibility);
            Assert.Equal(ViewStates.Gone, Banner(AppDriver.Start("wordsearch")).Visibility);
            // Moving the stored click time back 12.5 hours passes the twelve-hour limit, so the
            // next start shows the banner again.
            Preferences.Set("test123.p0slednIzmacknuti", DateTime.UtcNow.AddHours(-12.5));
            Assert.Equal(ViewStates.Visible, Banner(AppDriver.Start("wordsearch")).Visibility);
        }
    }
}
