using System;
using System.Linq;
using RALTABEX.PuzzleSudoku;
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Core.Xamarin.Consent.Views;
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
    }
}
