/*
 * Connects each of the 81 cells of a sudoku grid to the matching entry of the board view model's
 * Cells list by binding every cell's BindingContext to Cells[n]. The constructor runs four helpers
 * over the ranges 0–15, 16–31, 32–47 and 48–80, which together cover each index exactly once. The
 * first range uses compiled typed bindings built by CellBinding, two ranges use plain string
 * paths, and one wraps the path in an explicit Binding object. The bindings only produce values
 * once a board view model becomes this grid's BindingContext.
 */
using System;
using RALTABEX.PuzzleSudoku.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace RALTABEX.PuzzleSudoku.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BoardView : Xamarin.Forms.Grid
    {
        /// <summary>
        /// InitializeComponent must run first, because it creates the named cell fields and fills
        /// Children, which the helpers read; calling a helper before it would hit null fields or an
        /// empty Children list.
        /// </summary>
        public BoardView()
        {
            InitializeComponent();
            ApplyCellBindings0To15();
            BindCells16To31();
            ApplyCellBindings32To47();
            BindCells48To80();
        }

        private void ApplyCellBindings0To15()
        {
            cell0.SetBinding(BindingContextProperty, Index0);
            cell1.SetBinding(BindingContextProperty, Index1);
            cell2.SetBinding(BindingContextProperty, Index2);
            cell3.SetBinding(BindingContextProperty, Index3);
            cell4.SetBinding(BindingContextProperty, Index4);
            cell5.SetBinding(BindingContextProperty, Index5);
            cell6.SetBinding(BindingContextProperty, Index6);
            cell7.SetBinding(BindingContextProperty, Index7);
            cell8.SetBinding(BindingContextProperty, Index8);
            cell9.SetBinding(BindingContextProperty, Index9);
            cell10.SetBinding(BindingContextProperty, Index10);
            cell11.SetBinding(BindingContextProperty, Index11);
            cell12.SetBinding(BindingContextProperty, Index12);
            cell13.SetBinding(BindingContextProperty, Index13);
            cell14.SetBinding(BindingContextProperty, Index14);
            cell15.SetBinding(BindingContextProperty, Index15);
        }

        /// <summary>
        /// Finds cells by position in Children rather than by name, so it relies on the n-th child
        /// of the grid being the cell for board index n; reordering children in the XAML would bind
        /// cells to the wrong entries.
        /// </summary>
        void BindCells16To31()
        {
            // For n = 20 the path becomes "Cells[20]".
            for (int n = 16; n <= 31; n++)
                Children[n].SetBinding(BindingContextProperty, $"Cells[{n}]");
        }

        /// <summary>
        /// Covers the last 33 cells, 48 through 80, completing the 81 positions of a 9x9 board.
        /// </summary>
        void BindCells48To80()
        {
            for (int n = 48; n <= 80; n++)
                Children[n].SetBinding(BindingContextProperty, $"Cells[{n}]");
        }

        /// <summary>
        /// Binds by field name, passing the path inside a Binding object rather than as a bare
        /// string.
        /// </summary>
        private void ApplyCellBindings32To47()
        {
            cell32.SetBinding(BindingContextProperty, new Binding("Cells[32]"));
            cell33.SetBinding(BindingContextProperty, new Binding("Cells[33]"));
            cell34.SetBinding(BindingContextProperty, new Binding("Cells[34]"));
            cell35.SetBinding(BindingContextProperty, new Binding("Cells[35]"));
            cell36.SetBinding(BindingContextProperty, new Binding("Cells[36]"));
            cell37.SetBinding(BindingContextProperty, new Binding("Cells[37]"));
            cell38.SetBinding(BindingContextProperty, new Binding("Cells[38]"));
            cell39.SetBinding(BindingContextProperty, new Binding("Cells[39]"));
            cell40.SetBinding(BindingContextProperty, new Binding("Cells[40]"));
            cell41.SetBinding(BindingContextProperty, new Binding("Cells[41]"));
            cell42.SetBinding(BindingContextProperty, new Binding("Cells[42]"));
            cell43.SetBinding(BindingContextProperty, new Binding("Cells[43]"));
            cell44.SetBinding(BindingContextProperty, new Binding("Cells[44]"));
            cell45.SetBinding(BindingContextProperty, new Binding("Cells[45]"));
            cell46.SetBinding(BindingContextProperty, new Binding("Cells[46]"));
            cell47.SetBinding(BindingContextProperty, new Binding("Cells[47]"));
        }

        #region Binding Helper class

        /// <summary>
        /// Builds a compiled binding from a BoardViewModel to its cell at index, with no path
        /// parsing. The getter returns false as the second tuple element when the model or its
        /// Cells is null, meaning no value is available; the setter writes back only when Cells
        /// exists. The two handler entries listen for "Cells" changes on the board model and for
        /// "Item[index]" changes on the Cells object, so replacing the list or the element at that
        /// index, for example "Item[7]" for index 7, refreshes the cell.
        /// </summary>
        private static TypedBinding<BoardViewModel, CellViewModel> CellBinding(int index)
        {
            return new TypedBinding<BoardViewModel, CellViewModel>(
                c => c?.Cells != null ? (c.Cells[index], true) : (default(CellViewModel), false),
                (c, e) =>
                {
                    // Mirrors the getter's null check so a write-back before Cells is assigned is
                    // dropped instead of throwing.
                    if (c?.Cells != null)
                        c.Cells[index] = e;
                },
                new[]
                {
                    new Tuple<Func<BoardViewModel, object>, string>(c => c, "Cells"),
                    new Tuple<Func<BoardViewModel, object>, string>(c => c.Cells, "Item[" + index + "]")
                });
        }

        /// <summary>
        /// Static, so each binding is created once, when the class is first used, and the same
        /// instance is handed to cell 0 of every BoardView.
        /// </summary>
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

        /// <summary>
        /// Last typed binding; indices 16 and up are bound through path strings, so no fields exist
        /// past 15.
        /// </summary>
        private static TypedBinding<BoardViewModel, CellViewModel> Index15
            = CellBinding(15);

        #endregion
    }
}
