using System;
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Sudoku.Core;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace RALTABEX.PuzzleSudoku.Views
{
    public partial class BoardView : Grid
    {
        #region Binding Helper class

        private static TypedBinding<BoardViewModel, CellViewModel> CellBinding(int index)
        {
            return new TypedBinding<BoardViewModel, CellViewModel>(
                c => c?.Cells != null ? (c.Cells[index], true) : (default(CellViewModel), false),
                (c, e) =>
                {
                    if (c?.Cells != null)
                        c.Cells[index] = e;
                },
                new[]
                {
                    new Tuple<Func<BoardViewModel, object>, string>(c => c, "Cells"),
                    new Tuple<Func<BoardViewModel, object>, string>(c => c.Cells, "Item[" + index + "]")
                });
        }

        private static TypedBinding<BoardViewModel, CellViewModel> Index0
            = CellBinding(0);


        private static TypedBinding<BoardViewModel, CellViewModel> Index1
            = CellBinding(1);

        private static TypedBinding<BoardViewModel, CellViewModel> Index2
            = CellBinding(2);


        private static TypedBinding<BoardViewModel, CellViewModel> Index3
            = CellBinding(3);

        private static TypedBinding<BoardViewModel, CellViewModel> Index4
            = CellBinding(4);


        private static TypedBinding<BoardViewModel, CellViewModel> Index5
            = CellBinding(5);

        private static TypedBinding<BoardViewModel, CellViewModel> Index6
            = CellBinding(6);


        private static TypedBinding<BoardViewModel, CellViewModel> Index7
            = CellBinding(7);

        private static TypedBinding<BoardViewModel, CellViewModel> Index8
            = CellBinding(8);


        private static TypedBinding<BoardViewModel, CellViewModel> Index9
            = CellBinding(9);


        private static TypedBinding<BoardViewModel, CellViewModel> Index10
            = CellBinding(10);

        private static TypedBinding<BoardViewModel, CellViewModel> Index11
            = CellBinding(11);


        private static TypedBinding<BoardViewModel, CellViewModel> Index12
           = CellBinding(12);

        private static TypedBinding<BoardViewModel, CellViewModel> Index13
            = CellBinding(13);


        private static TypedBinding<BoardViewModel, CellViewModel> Index14
            = CellBinding(14);

        private static TypedBinding<BoardViewModel, CellViewModel> Index15
            = CellBinding(15);

        #endregion
    }
}
