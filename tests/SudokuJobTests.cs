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
            app.Settle();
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
    }
}
