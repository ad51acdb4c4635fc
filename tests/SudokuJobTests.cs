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
using Xunit;

namespace RALTABEX.Tests
{
    public class SudokuJobTests : IDisposable
    {
        readonly string _dataDir = TestData.UseFreshPreferences();

        public void Dispose() => TestData.Delete(_dataDir);

        [Fact]
        public void StartShowsTheMainPageAndTheConsentPopupOnlyUntilItIsAnswered()
        {
            var app = AppDriver.Start("sudoku");
            Assert.IsType<MainPage>(app.Platform.VisiblePage);
            Assert.IsType<MainViewModel>(app.Platform.VisiblePage.BindingContext);
            Assert.IsType<AdsConsentPage>(app.Screen);

            app.TapButton("No, see ads that are less relevant");
            Assert.IsType<MainPage>(app.Screen);

            var restarted = AppDriver.Start("sudoku");
            Assert.IsType<MainPage>(restarted.Screen);
        }
    
        static AppDriver StartAnswered()
        {
            var app = AppDriver.Start("sudoku");
            app.TapButton("Yes, continue to see relevant ads");
            return app;
        }

        static GameViewModel NewGame(AppDriver app, string difficulty)
        {
            app.TapButton(difficulty);
            app.Settle(150);
            Assert.IsType<GameView>(app.Screen);
            return (GameViewModel)app.Screen.BindingContext;
        }

        static void TapCell(AppDriver app, int index) =>
            app.Tap(app.Find<BoardView>(b => b.IsVisible).Children.OfType<CellGrid>().ElementAt(index));

        static MultiGestureView Number(AppDriver app, int number) =>
            app.Find<ControlPanelNumberGrid>(g => g.IsVisible && ((ControlPanelNumberGridModel)g.BindingContext).Value == number)
                .Descendants().OfType<MultiGestureView>().Single();

        static void Press(AppDriver app, int number, bool longPress = false)
        {
            if (longPress) Number(app, number).SendLongPressed(); else Number(app, number).SendTapped();
            app.Settle(10);
        }

        [Theory]
        [InlineData("Easy", Difficulty.Easy)]
        [InlineData("Expert", Difficulty.Expert)]
        public void NewGameShowsAPuzzleOfThatDifficultyAndRunsTheTimer(string button, Difficulty difficulty)
        {
            var app = StartAnswered();
            var game = NewGame(app, button);

            Assert.Equal(difficulty, game.Difficulty);
            Assert.Contains(app.Screen.Descendants().OfType<Label>(), l => l.Text == button);
            Assert.Equal(game.Board.Sudoku.Initial, string.Concat(game.Board.Cells.Select(c => c.Value)));
            Assert.True(game.IsPlaying);
            app.Settle(1300);
            Assert.True(game.TotalTime >= TimeSpan.FromSeconds(1));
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
            int right = solution[empty[0].Index] - '0', wrong = right % 9 + 1;
            Press(app, wrong);
            Assert.Equal(wrong, empty[0].Value);
            Assert.Contains(empty[0].Index, game.Board.IndexesWithError);

            Press(app, right);
            Assert.Empty(game.Board.IndexesWithError);
            Assert.Equal(game.Board.Cells.Count(c => c.Value == right), game.ControlPanel.ControlPanelNumbers[right - 1].Occurences);

            TapCell(app, original.Index);
            Assert.False(game.ControlPanel.AreNumbersEnabled);

            foreach (var cell in empty.Where(c => solution[c.Index] - '0' == right && c.Value == 0))
            {
                TapCell(app, cell.Index);
                Press(app, right);
            }
            Assert.Equal(9, game.ControlPanel.ControlPanelNumbers[right - 1].Occurences);
            Assert.False(Number(app, right).IsEnabled);
        }
    
        static CellGrid CellView(AppDriver app, int index) =>
            app.Find<BoardView>(b => b.IsVisible).Children.OfType<CellGrid>().ElementAt(index);

        [Fact]
        public void SelectingACellHighlightsItsRowColumnAndSameNumbers()
        {
            var app = StartAnswered();
            var game = NewGame(app, "Medium");
            var selected = game.Board.Cells.First(c => c.IsOriginal && c.Index % 9 < 8);
            var sameNumber = game.Board.Cells.First(c => c.Value == selected.Value && c != selected);
            var elsewhere = game.Board.Cells.First(c => c.Index / 9 != selected.Index / 9 && c.Index % 9 != selected.Index % 9 && c.Value != selected.Value);

            TapCell(app, selected.Index);

            Assert.Same(selected, game.Board.SelectedCell);
            Assert.Equal(App.ThemeService.GetBoardCellSelectedColor(), CellView(app, selected.Index).BackgroundColor);
            Assert.Equal(App.ThemeService.GetBoardCellHighlightedBackgroundColor(), CellView(app, selected.Index + 1).BackgroundColor);
            Assert.Equal(App.ThemeService.GetBoardCellDefaultBackgroundColor(), CellView(app, elsewhere.Index).BackgroundColor);
            var sameColor = (Color)Application.Current.Resources["SameNumbersBackgroundColor"];
            Assert.Equal(sameColor, CellView(app, sameNumber.Index).Children.OfType<Frame>().First().BackgroundColor);
            Assert.NotEqual(sameColor, CellView(app, elsewhere.Index).Children.OfType<Frame>().First().BackgroundColor);
        }

        [Fact]
        public void PencilHintsToggleAndHideWhenTheirNumberIsComplete()
        {
            var app = StartAnswered();
            var game = NewGame(app, "Easy");
            var solution = game.Board.Sudoku.SolvedGame;
            int number = solution[game.Board.Cells.First(c => !c.IsOriginal).Index] - '0';
            var hinted = game.Board.Cells.First(c => !c.IsOriginal && solution[c.Index] - '0' != number);

            app.TapImage("baseline_create_black.svg");
            Assert.True(game.ControlPanel.IsInHintMode);
            TapCell(app, hinted.Index);
            Press(app, number);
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
            app.TapImage("outline_delete_black.svg");
            Assert.Equal(0, empty[0].Value);

            app.TapImage("baseline_create_black.svg");
            TapCell(app, empty[1].Index);
            Press(app, 2);
            Press(app, 3);
            app.TapImage("baseline_create_black.svg");
            app.TapImage("outline_delete_black.svg");
            Assert.False(empty[1].IsAnyHintFilled());

            TapCell(app, empty[1].Index);
            Press(app, 4);
            TapCell(app, empty[2].Index);
            Press(app, 6);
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

            Press(app, 7, longPress: true);
            Assert.Equal(SelectionModeEnum.MultiNumber, empty[0].MultiselectObject.Mode);
            Assert.False(Number(app, 3).IsEnabled);
            TapCell(app, empty[0].Index);
            TapCell(app, empty[1].Index);
            Assert.Equal(7, empty[0].Value);
            Assert.Equal(7, empty[1].Value);

            Press(app, 7, longPress: true);
            TapCell(app, empty[2].Index);
            Assert.Equal(0, empty[2].Value);

            app.TapImage("baseline_create_black.svg");
            Press(app, 2, longPress: true);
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

            app.TapImage("outline_undo_black.svg");
            Assert.Equal(8, cell.Value);
            app.TapImage("outline_undo_black.svg");
            Assert.Equal(3, cell.Value);
            app.TapImage("outline_undo_black.svg");
            Assert.Equal(0, cell.Value);
            Assert.True(game.ControlPanel.IsUndoStackEmpty);
        }
    }
}
