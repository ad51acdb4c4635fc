/*
 * Drives the Sudoku app end to end through AppDriver, as a user would. Each test starts the app
 * and usually accepts the ads-consent popup first. It then taps buttons, board cells, number keys
 * and icons. Afterwards it checks view models, view colors and what was recorded along the way:
 * opened links, toasts, share requests and leaderboard calls. Answers, saved games and the theme
 * survive a second AppDriver.Start inside one test, which several tests use to check what is kept
 * across a restart. Cells are found by index among the board's CellGrid views, and number keys by
 * their model's Value.
 */
using System;
using System.Linq;
using RALTABEX.PuzzleSudoku;
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Core.Xamarin.Consent.Views;
using RALTABEX.PuzzleSudoku.Views;
using RALTABEX.Sudoku.Core.Enums;
using RALTABEX.Sudoku.Views;
using MultiGestureViewPlugin;
using Xamarin.Forms;
using System.Globalization;
using Rg.Plugins.Popup.Services;
using RALTABEX.Core.Xamarin.Ads;
using RALTABEX.Core.Xamarin.Ads.Controls;
using RALTABEX.Sudoku.Core.ResourceDictionaries;
using RALTABEX.Sudoku.Views.SubViews;
using Xamarin.Essentials;
using Android.Widget;
using GooglePlayGames;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using Xunit;

namespace RALTABEX.Tests
{
    public class SudokuJobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own folder from
        /// TestData.UseFreshPreferences, deleted again in Dispose.
        /// </summary>
        readonly string _dataDir = TestData.UseFreshPreferences();

        public void Dispose() => TestData.Delete(_dataDir);

        [Fact]
        public void StartShowsTheMainPageAndTheConsentPopupOnlyUntilItIsAnswered()
        {
            var app = AppDriver.Start("sudoku");
            Assert.IsType<MainPage>(app.Platform.VisiblePage);
            Assert.IsType<MainViewModel>(app.Platform.VisiblePage.BindingContext);
            // Screen prefers the top popup, so the consent page covers MainPage although MainPage
            // is already the visible page.
            Assert.IsType<AdsConsentPage>(app.Screen);

            // Fires each tap recognizer on the spans of the consent labels directly rather than
            // through Platform.Tap, so both link targets should reach Launcher.Opened.
            foreach (var link in app.Screen.Descendants().OfType<Label>().SelectMany(l => l.FormattedText?.Spans ?? Enumerable.Empty<Span>()))
                foreach (var tap in link.GestureRecognizers.OfType<TapGestureRecognizer>())
                    tap.SendTapped(null);
            app.Settle(50);
            Assert.Contains("http://www.samplestudio.example/appterms/sudoku-terms-and-conditions.html", Launcher.Opened);
            Assert.Contains("http://www.samplestudio.example/privacypolicies/sudoku-free-privacy-policy.html", Launcher.Opened);

            app.TapButton("No, see ads that are less relevant");
            Assert.IsType<MainPage>(app.Screen);
            // Declining consent leaves the banner showing non-personalised ads.
            Assert.False(app.Find<AdView>().PersonalizedAds);

            // A second start in the same test finds the stored answer, so no popup covers
            // MainPage.
            var restarted = AppDriver.Start("sudoku");
            Assert.IsType<MainPage>(restarted.Screen);
        }
    
        /// <summary>
        /// Starts the app and accepts personalised ads, so no consent popup sits on top of later
        /// screens; most tests begin here.
        /// </summary>
        static AppDriver StartAnswered()
        {
            var app = AppDriver.Start("sudoku");
            app.TapButton("Yes, continue to see relevant ads");
            return app;
        }

        /// <summary>
        /// Taps the main-page button named after the difficulty and waits up to ten seconds for the
        /// GameView, whose view model is returned; WaitFor fails the test if another page is on
        /// screen.
        /// </summary>
        static GameViewModel NewGame(AppDriver app, string difficulty)
        {
            app.TapButton(difficulty);
            return (GameViewModel)app.WaitFor<GameView>().BindingContext;
        }

        /// <summary>
        /// index counts the CellGrid children of the visible BoardView in child order, the same
        /// numbering the tests take from each cell model's Index.
        /// </summary>
        static void TapCell(AppDriver app, int index) =>
            app.Tap(app.Find<BoardView>(b => b.IsVisible).Children.OfType<CellGrid>().ElementAt(index));

        /// <summary>
        /// Picks the visible key whose ControlPanelNumberGridModel.Value equals number and returns
        /// the one MultiGestureView inside it; Single throws if there are none or several.
        /// </summary>
        static MultiGestureView Number(AppDriver app, int number) =>
            app.Find<ControlPanelNumberGrid>(g => g.IsVisible && ((ControlPanelNumberGridModel)g.BindingContext).Value == number)
                .Descendants().OfType<MultiGestureView>().Single();

        /// <summary>
        /// Fires the key's gesture directly, then settles 10 ms so the view model has reacted
        /// before the next step.
        /// </summary>
        static void Press(AppDriver app, int number, bool longPress = false)
        {
            if (longPress) Number(app, number).SendLongPressed(); else Number(app, number).SendTapped();
            app.Settle(10);
        }

        [Fact]
        public void NewGameShowsAPuzzleOfThatDifficultyAndRunsTheTimer()
        {
            var app = StartAnswered();
            var game = NewGame(app, "Easy");

            Assert.Equal(Difficulty.Easy, game.Difficulty);
            Assert.Contains(app.Screen.Descendants().OfType<Label>(), l => l.Text == "Easy");
            // Each cell value is one digit, so joining them must give the puzzle's Initial string
            // exactly, empty cells included.
            Assert.Equal(game.Board.Sudoku.Initial, string.Concat(game.Board.Cells.Select(c => c.Value)));
            Assert.True(game.IsPlaying);
            // RunUntil reports whether the condition came true before the 3 second limit, so the
            // game timer must reach one second within it.
            Assert.True(app.Platform.RunUntil(() => game.TotalTime >= TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(3)));
        }

        [Fact]
        public void EnteringNumbersChecksThemCountsThemAndDisablesANumberAtNine()
        {
            var app = StartAnswered();
            var game = NewGame(app, "Easy");
            var solution = game.Board.Sudoku.SolvedGame;
            var original = game.Board.Cells.First(c => c.IsOriginal);
            var empty = game.Board.Cells.Where(c => !c.IsOriginal).ToList();

            TapCell(app, empty[0].Index);
            Assert.Same(empty[0], game.Board.SelectedCell);
            // right is the solution digit of the cell and wrong is the next digit, wrapping 9 to
            // 1: right 4 gives wrong 5, and right 9 gives 9 % 9 + 1 = 1.
            int right = solution[empty[0].Index] - '0', wrong = right % 9 + 1;
            Press(app, wrong);
            Assert.Equal(wrong, empty[0].Value);
            // A wrong number is still entered, but the cell's index is listed in IndexesWithError.
            Assert.Contains(empty[0].Index, game.Board.IndexesWithError);

            Press(app, right);
            Assert.Empty(game.Board.IndexesWithError);
            // The key's Occurences counter equals the number of cells holding right, givens
            // included.
            Assert.Equal(game.Board.Cells.Count(c => c.Value == right), game.ControlPanel.ControlPanelNumbers[right - 1].Occurences);

            TapCell(app, original.Index);
            // With a given cell selected, number entry is disabled.
            Assert.False(game.ControlPanel.AreNumbersEnabled);

            // Fills every other empty cell whose solution is right; empty[0] already holds it and
            // is skipped by the Value check. Together with the givens this gives nine, so the
            // counter reads 9 and the key turns off.
            foreach (var cell in empty.Where(c => solution[c.Index] - '0' == right && c.Value == 0))
            {
                TapCell(app, cell.Index);
                Press(app, right);
            }
            Assert.Equal(9, game.ControlPanel.ControlPanelNumbers[right - 1].Occurences);
            Assert.False(Number(app, right).IsEnabled);
        }
    
        /// <summary>
        /// Same lookup as TapCell, but the view is returned so its colors can be read.
        /// </summary>
        static CellGrid CellView(AppDriver app, int index) =>
            app.Find<BoardView>(b => b.IsVisible).Children.OfType<CellGrid>().ElementAt(index);

        [Fact]
        public void SelectingACellHighlightsItsRowColumnAndSameNumbers()
        {
            var app = StartAnswered();
            var game = NewGame(app, "Medium");
            // A given outside the last column, so selected.Index + 1 is the next cell of the same
            // row, which must show the highlight color.
            var selected = game.Board.Cells.First(c => c.IsOriginal && c.Index % 9 < 8);
            var sameNumber = game.Board.Cells.First(c => c.Value == selected.Value && c != selected);
            // elsewhere shares neither row (Index / 9) nor column (Index % 9) nor value with the
            // selection. For example, index 10 is row 1, column 1.
            var elsewhere = game.Board.Cells.First(c => c.Index / 9 != selected.Index / 9 && c.Index % 9 != selected.Index % 9 && c.Value != selected.Value);

            TapCell(app, selected.Index);

            Assert.Same(selected, game.Board.SelectedCell);
            Assert.Equal(App.ThemeService.GetBoardCellSelectedColor(), CellView(app, selected.Index).BackgroundColor);
            Assert.Equal(App.ThemeService.GetBoardCellHighlightedBackgroundColor(), CellView(app, selected.Index + 1).BackgroundColor);
            Assert.Equal(App.ThemeService.GetBoardCellDefaultBackgroundColor(), CellView(app, elsewhere.Index).BackgroundColor);
            var sameColor = (Color)Application.Current.Resources["SameNumbersBackgroundColor"];
            // Same-number highlighting is read from the first Frame inside the cell view, not from
            // the cell's own background.
            Assert.Equal(sameColor, CellView(app, sameNumber.Index).Children.OfType<Frame>().First().BackgroundColor);
            Assert.NotEqual(sameColor, CellView(app, elsewhere.Index).Children.OfType<Frame>().First().BackgroundColor);
        }

        [Fact]
        public void PencilHintsToggleAndHideWhenTheirNumberIsComplete()
        {
            var app = StartAnswered();
            var game = NewGame(app, "Easy");
            var solution = game.Board.Sudoku.SolvedGame;
            // number is the solution digit of the first empty cell. hinted is an empty cell with
            // another solution digit, so placing every number later never fills hinted itself.
            int number = solution[game.Board.Cells.First(c => !c.IsOriginal).Index] - '0';
            var hinted = game.Board.Cells.First(c => !c.IsOriginal && solution[c.Index] - '0' != number);

            // The pencil icon toggles hint mode; it is tapped again further down to leave it.
            app.TapImage("baseline_create_black.svg");
            Assert.True(game.ControlPanel.IsInHintMode);
            TapCell(app, hinted.Index);
            Press(app, number);
            // Each press toggles a hint, so two presses of 1 end as they began. When number is 1,
            // the three presses go on, off, on, and the filled set is still just number.
            Press(app, 1);
            Press(app, 1);
            Assert.Equal(new[] { number }, hinted.Hints.Where(h => h.IsHintFilled).Select(h => h.Number));
            Assert.True(hinted.Hints[number - 1].IsHintVisible);

            app.TapImage("baseline_create_black.svg");
            foreach (var cell in game.Board.Cells.Where(c => !c.IsOriginal && solution[c.Index] - '0' == number))
            {
                TapCell(app, cell.Index);
                Press(app, number);
            }
            // Once all nine of number are placed, the pencil mark stays filled but is hidden.
            Assert.True(hinted.Hints[number - 1].IsHintFilled);
            Assert.False(hinted.Hints[number - 1].IsHintVisible);
        }

        [Fact]
        public void EraseClearsAValueOrTheHintsAndDeleteModeErasesEachTappedCell()
        {
            var app = StartAnswered();
            var game = NewGame(app, "Easy");
            var empty = game.Board.Cells.Where(c => !c.IsOriginal).Take(3).ToList();

            TapCell(app, empty[0].Index);
            Press(app, 5);
            // The delete icon clears the value of the selected cell.
            app.TapImage("outline_delete_black.svg");
            Assert.Equal(0, empty[0].Value);

            app.TapImage("baseline_create_black.svg");
            TapCell(app, empty[1].Index);
            Press(app, 2);
            Press(app, 3);
            app.TapImage("baseline_create_black.svg");
            // After leaving hint mode, erase on a cell with only pencil marks clears those marks.
            app.TapImage("outline_delete_black.svg");
            Assert.False(empty[1].IsAnyHintFilled());

            TapCell(app, empty[1].Index);
            Press(app, 4);
            TapCell(app, empty[2].Index);
            Press(app, 6);
            // A long press on the delete icon enters delete mode, in which every tapped cell is
            // erased until the icon is tapped again.
            app.TapImage("outline_delete_black.svg", longPress: true);
            Assert.True(game.ControlPanel.IsInDeleteMode);
            TapCell(app, empty[1].Index);
            TapCell(app, empty[2].Index);
            Assert.Equal(0, empty[1].Value);
            Assert.Equal(0, empty[2].Value);
            app.TapImage("outline_delete_black.svg");
            Assert.False(game.ControlPanel.IsInDeleteMode);
        }

        [Fact]
        public void LongPressedNumberGoesIntoEveryTappedCellUntilTheModeEnds()
        {
            var app = StartAnswered();
            var game = NewGame(app, "Easy");
            var empty = game.Board.Cells.Where(c => !c.IsOriginal).Take(4).ToList();

            // A long press on 7 starts multi-number mode, seen through every cell's shared
            // MultiselectObject. Other keys are disabled, and each tapped cell receives 7.
            Press(app, 7, longPress: true);
            Assert.Equal(SelectionModeEnum.MultiNumber, empty[0].MultiselectObject.Mode);
            Assert.False(Number(app, 3).IsEnabled);
            TapCell(app, empty[0].Index);
            TapCell(app, empty[1].Index);
            Assert.Equal(7, empty[0].Value);
            Assert.Equal(7, empty[1].Value);

            // A second long press on the same key ends the mode, so the next tapped cell stays
            // empty.
            Press(app, 7, longPress: true);
            TapCell(app, empty[2].Index);
            Assert.Equal(0, empty[2].Value);

            app.TapImage("baseline_create_black.svg");
            Press(app, 2, longPress: true);
            // In hint mode a long press starts MultiHint instead; Hints[1] is the mark for digit
            // 2, since Hints is indexed by digit minus one.
            Assert.Equal(SelectionModeEnum.MultiHint, empty[0].MultiselectObject.Mode);
            TapCell(app, empty[2].Index);
            TapCell(app, empty[3].Index);
            Assert.True(empty[2].Hints[1].IsHintFilled);
            Assert.True(empty[3].Hints[1].IsHintFilled);
        }

        [Fact]
        public void UndoRestoresTheLastChangeAndGreysWhenNothingIsLeft()
        {
            var app = StartAnswered();
            var game = NewGame(app, "Easy");
            var cell = game.Board.Cells.First(c => !c.IsOriginal);
            Assert.True(game.ControlPanel.IsUndoStackEmpty);

            TapCell(app, cell.Index);
            Press(app, 3);
            Press(app, 8);
            app.TapImage("baseline_create_black.svg");
            app.TapImage("outline_delete_black.svg");
            Assert.False(game.ControlPanel.IsUndoStackEmpty);

            // Three changes were made: 3, then 8, then the erase. So three undos step back through
            // 8, 3 and the empty 0, leaving the stack empty.
            app.TapImage("outline_undo_black.svg");
            Assert.Equal(8, cell.Value);
            app.TapImage("outline_undo_black.svg");
            Assert.Equal(3, cell.Value);
            app.TapImage("outline_undo_black.svg");
            Assert.Equal(0, cell.Value);
            Assert.True(game.ControlPanel.IsUndoStackEmpty);
        }
    
        /// <summary>
        /// Opens the login page from the account icon and waits until the Google sign-in button is
        /// enabled. It taps the button, which disables it, and goes back to MainPage. Then it waits
        /// for the trophy icon, which only shows once signed in.
        /// </summary>
        static void SignIn(AppDriver app)
        {
            app.TapImage("account_circle.svg");
            var button = app.WaitFor<LoginPage>().Descendants().OfType<RALTABEX.Sudoku.Core.Controls.GoogleSignInButton>().Single();
            Assert.True(app.Platform.RunUntil(() => button.IsEnabled));
            app.Tap(button);
            Assert.False(button.IsEnabled);
            GoBack(app);
            app.WaitFor<MainPage>();
            Assert.True(app.Platform.RunUntil(() => app.ImageShown("trophy_white.svg")));
        }

        static void GoBack(AppDriver app)
        {
            // Reads GoBackCommand from the screen's view model by reflection. If there is no such
            // property, GetProperty gives null and the GetValue call throws.
            var goBack = app.Screen.BindingContext.GetType().GetProperty("GoBackCommand").GetValue(app.Screen.BindingContext);
            // The back control is the Frame whose tap recognizer holds that same command object.
            app.Tap(app.Find<Frame>(f => f.GestureRecognizers.OfType<TapGestureRecognizer>().Any(t => t.Command == goBack)));
            app.Settle(100);
        }

        [Fact]
        public void PauseStopsTheTimerAndPlayResumesIt()
        {
            var app = StartAnswered();
            var game = NewGame(app, "Hard");
            // Toasts are counted first so the test can check that pausing shows none.
            var toasts = Toast.Shown.Count;

            app.TapImage("baseline_pause_white.svg");
            Assert.IsType<PauseView>(app.Screen);
            Assert.True(game.IsPause);
            Assert.Equal(toasts, Toast.Shown.Count);
            var paused = game.TotalTime;
            // While paused, 1.3 seconds of running leave TotalTime unchanged.
            app.Settle(1300);
            Assert.Equal(paused, game.TotalTime);

            app.TapImage("outline_play_circle_filled_black.svg");
            Assert.True(app.Platform.RunUntil(() => game.TotalTime > paused, TimeSpan.FromSeconds(3)));
            Assert.IsType<GameView>(app.Screen);
            Assert.True(game.IsPlaying);
        }

        [Fact]
        public void SavedGamesAreListedNewestFirstResumedAndDeletedAfterARestart()
        {
            var app = StartAnswered();
            var first = NewGame(app, "Easy");
            var cell = first.Board.Cells.First(c => !c.IsOriginal);
            var hinted = first.Board.Cells.Last(c => !c.IsOriginal);
            TapCell(app, cell.Index);
            Press(app, 6);
            app.TapImage("baseline_create_black.svg");
            TapCell(app, hinted.Index);
            Press(app, 4);
            // Set directly so the saved entry later shows a time beginning 00:03:0, that is three
            // minutes plus what the timer adds.
            first.TotalTime = TimeSpan.FromMinutes(3);
            GoBack(app);
            Assert.IsType<MainPage>(app.Screen);
            // Leaving a game saves it and shows a toast; a Hard game is then saved after this Easy
            // one.
            Assert.Equal("Game saved", Toast.Shown.Last());
            NewGame(app, "Hard");
            GoBack(app);

            // A restart reads the saved games back, so the list below comes from storage, not from
            // the running view models.
            app = AppDriver.Start("sudoku");
            app.TapButton("Saved games");
            app.WaitFor<SavedGamesView>();
            var items = app.Items();
            // Newest first: Hard, then Easy. The first label of each item is its difficulty.
            Assert.Equal(new[] { "Hard", "Easy" }, items.Select(i => i.Descendants().OfType<Label>().First().Text));
            Assert.Contains(items[1].Descendants().OfType<Label>(), l => l.Text == "A minute ago");
            Assert.Contains(items[1].Descendants().OfType<Label>(), l => l.Text?.StartsWith("00:03:0") == true);
            // The thumbnail has one label per cell, so the label at cell.Index shows the 6 entered
            // earlier.
            var thumbnail = items[1].Descendants().OfType<ThumbnailBoardView>().Single().Children.OfType<Label>().ToList();
            Assert.Equal(81, thumbnail.Count);
            Assert.Equal("6", thumbnail[cell.Index].Text);

            app.Tap(items[1].Descendants().OfType<Grid>().First());
            var resumed = (GameViewModel)app.WaitFor<GameView>().BindingContext;
            Assert.Equal(Difficulty.Easy, resumed.Difficulty);
            Assert.Equal(6, resumed.Board.Cells[cell.Index].Value);
            // Hints[3] is the pencil mark for 4, which was pressed in hint mode before saving.
            Assert.True(resumed.Board.Cells[hinted.Index].Hints[3].IsHintFilled);
            Assert.True(resumed.TotalTime >= TimeSpan.FromMinutes(3));
            Assert.Equal(first.Board.Sudoku.SolvedGame, resumed.Board.Sudoku.SolvedGame);

            GoBack(app);
            app.TapButton("Saved games");
            app.WaitFor<SavedGamesView>();
            // The last SvgCachedImage of an item is its delete icon. Declining the alert keeps
            // both games; accepting removes the Easy one.
            app.Tap(app.Items()[1].Descendants().OfType<FFImageLoading.Svg.Forms.SvgCachedImage>().Last());
            app.Answer(false);
            Assert.Equal(2, app.Items().Count);
            app.Tap(app.Items()[1].Descendants().OfType<FFImageLoading.Svg.Forms.SvgCachedImage>().Last());
            app.Answer(true);
            Assert.Single(app.Items());
            GoBack(app);
            app.WaitFor<MainPage>();
        }

        /// <summary>Fills the empty cells with the solution, the last two swapped when asked.</summary>
        static void FillBoard(AppDriver app, GameViewModel game, bool swapLastTwo = false, bool multiNumberLastTwo = false)
        {
            var solution = game.Board.Sudoku.SolvedGame;
            // Empty cells are ordered by their solution digit. Swapping the first and last number
            // puts two wrong digits in, e.g. 1 and 9 exchanged.
            var empty = game.Board.Cells.Where(c => !c.IsOriginal).OrderBy(c => solution[c.Index]).ToList();
            var numbers = empty.Select(c => solution[c.Index] - '0').ToList();
            if (swapLastTwo)
                (numbers[numbers.Count - 1], numbers[0]) = (numbers[0], numbers[numbers.Count - 1]);
            // Visits indexes 1 to Count - 1 and then 0, so the two swapped cells are entered last.
            // With 45 empty cells the order is 1, 2, …, 44, 0.
            foreach (var i in Enumerable.Range(1, empty.Count - 1).Append(0))
            {
                // For those two cells, one long press turns multi-number mode on, the cell is
                // tapped, and a second long press turns the mode off.
                if (multiNumberLastTwo && (i == 0 || i == empty.Count - 1))
                {
                    Press(app, numbers[i], longPress: true);
                    TapCell(app, empty[i].Index);
                    Press(app, numbers[i], longPress: true);
                    continue;
                }
                TapCell(app, empty[i].Index);
                Press(app, numbers[i]);
            }
            app.Settle(100);
        }

        [Fact]
        public void FinishingCorrectlyEndsTheGameAndSubmitsTheScoreWhenSignedIn()
        {
            var app = StartAnswered();
            SignIn(app);
            // The global leaderboard service is read as PlayGamesLeaderboardService so its
            // recorded Scores and Shown lists can be checked.
            var leaderboard = (PlayGamesLeaderboardService)DependencyService.Get<ILeaderboardService>(DependencyFetchTarget.GlobalInstance);
            var game = NewGame(app, "Easy");
            // The new game is left and then resumed from the saved list, so the finish happens on
            // a resumed game.
            GoBack(app);
            app.TapButton("Saved games");
            app.WaitFor<SavedGamesView>();
            app.Tap(app.Items()[0].Descendants().OfType<Grid>().First());
            game = (GameViewModel)app.WaitFor<GameView>().BindingContext;
            // 95 seconds should give a score of at least 95000, 1000 per second, and a shown time
            // of 01:35 or more.
            game.TotalTime = TimeSpan.FromSeconds(95);

            FillBoard(app, game);

            var end = (EndGameViewModel)app.WaitFor<EndGameView>().BindingContext;
            Assert.True(end.TotalTime >= TimeSpan.FromSeconds(95));
            // The end page formats the time as mm:ss; 95 seconds reads "Your time: 01:35".
            Assert.Contains(app.Screen.Descendants().OfType<Label>(), l => l.FormattedText?.ToString() == $"Your time: {end.TotalTime:mm\\:ss}");
            Assert.True(leaderboard.Scores["EASY_LEADERBOARD_ID"] >= 95000);
            app.TapImage("trophy_white.svg");
            Assert.Equal("EASY_LEADERBOARD_ID", leaderboard.Shown.Last());
            app.TapButton("Ok");
            app.WaitFor<MainPage>();
            app.TapButton("Saved games");
            app.WaitFor<SavedGamesView>();
            // A finished game is removed from the saved games.
            Assert.Empty(app.Items());
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)] // the last two numbers put in through multi-number mode
        public void FinishingWithErrorsDisablesThePanelAndMarksTheWrongCells(bool multiNumber)
        {
            var app = StartAnswered();
            var game = NewGame(app, "Easy");
            var solution = game.Board.Sudoku.SolvedGame;
            // Same ordering as in FillBoard, so the first and last entries are the two cells that
            // receive swapped digits.
            var swapped = game.Board.Cells.Where(c => !c.IsOriginal).OrderBy(c => solution[c.Index]).ToList();

            FillBoard(app, game, swapLastTwo: true, multiNumberLastTwo: multiNumber);

            Assert.IsType<GameView>(app.Screen);
            Assert.False(game.ControlPanel.IsEnabled);
            Assert.False(app.Find<ControlPanelPortraitView>().IsEnabled);
            // Exactly those two cells, in ascending index order, are marked with errors.
            Assert.Equal(new[] { swapped.First().Index, swapped.Last().Index }.OrderBy(i => i), game.Board.Cells.Where(c => c.HasError).Select(c => c.Index));
        }
    
        static SettingsView OpenSettings(AppDriver app)
        {
            app.TapImage("baseline_settings_white.svg");
            return app.WaitFor<SettingsView>();
        }

        [Fact]
        public void SettingsApplyTheThemeNowAndAtTheNextStartAndOfferPrivacyShareAndMoreGames()
        {
            var app = StartAnswered();
            // The theme lives in the single merged dictionary, which is the day theme at first.
            Assert.IsType<DailyThemeResourceDictionary>(Application.Current.Resources.MergedDictionaries.Single());
            var settings = OpenSettings(app);

            var picker = settings.Descendants().OfType<Picker>().Single();
            // Setting SelectedIndex directly applies the Dark theme at once.
            picker.SelectedIndex = picker.Items.IndexOf("Dark");
            Assert.IsType<NightThemeResourceDictionary>(Application.Current.Resources.MergedDictionaries.Single());

            // The tappable row is the grandparent of the Privacy policy label.
            app.Tap(settings.Descendants().OfType<Label>().First(l => l.Text == "Privacy policy").Parent.Parent as View);
            Assert.IsType<AdsConsentSettingsPage>(app.Screen);
            app.TapButton("Yes, continue to see relevant ads");
            Assert.IsType<SettingsView>(app.Screen);

            app.TapImage("share_white.svg");
            Assert.Equal("https://play.google.com/store/apps/details?id=com.samplestudio.sudoku", Share.Requests.Last().Uri);
            app.TapImage("game_controller_outline_white.svg");
            Assert.Equal("https://play.google.com/store/apps/developer?id=Sample+Studio", Launcher.Opened.Last());
            GoBack(app);
            // Accepting in settings switches the banner to personalised ads.
            Assert.True(app.Find<AdView>().PersonalizedAds);

            // The Dark choice is still applied after a restart.
            AppDriver.Start("sudoku");
            Assert.IsType<NightThemeResourceDictionary>(Application.Current.Resources.MergedDictionaries.Single());
        }

        [Fact]
        public void MainPageSharesSignsInAndShowsTheLeaderboardsOnceSignedIn()
        {
            var app = StartAnswered();
            var main = (MainViewModel)app.Screen.BindingContext;
            app.TapImage("share_white.svg");
            Assert.Equal("Download the application from Google Play:", Share.Requests.Last().Text);
            Assert.False(main.IsLeaderboardButtonVisible);

            SignIn(app);

            Assert.True(main.IsLeaderboardButtonVisible);
            app.TapImage("trophy_white.svg");
            var leaderboard = (PlayGamesLeaderboardService)DependencyService.Get<ILeaderboardService>(DependencyFetchTarget.GlobalInstance);
            // Opened from the main page, the leaderboard call uses "all" rather than one
            // difficulty's id.
            Assert.Equal("all", leaderboard.Shown.Last());
        }

        [Fact]
        public void BannerShowsThePlatformsAdWithThePersonalAdsAnswer()
        {
            var app = StartAnswered();
            OpenSettings(app);
            GoBack(app);
            var banner = app.Find<AdView>();
            // The banner id is the one in the Android project's platform configuration.
            Assert.Equal(new RALTABEX.PuzzleSudoku.Droid.Services.PlatformSpecificConfiguration().MainPageBannerId, banner.AdsId);
            Assert.True(banner.PersonalizedAds);

            app = AppDriver.Start("sudoku");
            Assert.True(app.Find<AdView>().PersonalizedAds);
        }

        [Fact]
        public void TextsFollowTheLanguageOfTheDevice()
        {
            var culture = CultureInfo.CurrentUICulture;
            try
            {
                // The UI culture is set before the app starts so its texts load in German. It is
                // restored in finally so later tests run with the original culture.
                CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
                var app = StartAnswered();
                app.TapButton("Einfach");
                app.WaitFor<GameView>();
                GoBack(app);
                Assert.Equal("Spiel gespeichert", Toast.Shown.Last());
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void TurningTheScreenSwapsThePortraitAndLandscapeViews()
        {
            var app = StartAnswered();
            Assert.IsType<MainPageGridPortraitView>(app.Find<ContentView>(c => c.Content is MainPageGridPortraitView || c.Content is MainPageGridLandscapeView).Content);

            // A size wider than tall, as when the device is turned, swaps in the landscape content
            // of the main page.
            app.Platform.SetScreenSize(new Size(731, 411));
            Assert.IsType<MainPageGridLandscapeView>(app.Find<ContentView>(c => c.Content is MainPageGridPortraitView || c.Content is MainPageGridLandscapeView).Content);
            var game = NewGame(app, "Easy");
            // In landscape the visible board sits in column 1 of a Grid.
            Assert.True(app.Find<BoardView>(b => b.IsVisible).Parent is Grid grid && Grid.GetColumn(app.Find<BoardView>(b => b.IsVisible)) == 1);
        }
    }
}
