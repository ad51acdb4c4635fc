/*
 * A grid that rebuilds its child views from a two-dimensional array of cell view models whenever
 * the bound array changes. Each cell gets a CellView bound to the model's position and size. When
 * the first cell's size changes, one font size is set on every model and on the shared FontSize
 * that drives line width.
 */
using RALTABEX.Xamarin.WordSearch.ViewModels;
using RALTABEX.Xamarin.WordSearch.Views;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TwoDimensionalBindingGrid : Grid
	{
		public static readonly BindableProperty TwoDimensionalArrayProperty =
			BindableProperty.Create("TwoDimensionalArray",
			typeof(CellViewModel[,]),
			typeof(TwoDimensionalBindingGrid),
			null,
			BindingMode.TwoWay,
			null,
			null,
			(bindable, oldValue, newValue) =>
			{
                OnArrayBindingPropertyChanging(bindable, newValue);
			});


		public TwoDimensionalBindingGrid()
		{
			InitializeComponent();
		}

		public CellViewModel[,] TwoDimensionalArray
		{
			get
			{
				return GetValue(TwoDimensionalArrayProperty) as CellViewModel[,];
			}
			set
			{
				if (object.Equals(TwoDimensionalArray, value))
					return;

				SetValue(TwoDimensionalArrayProperty, value);
				OnPropertyChanged(nameof(TwoDimensionalArray));
			}
		}

		private static void OnArrayBindingPropertyChanging(BindableObject bindable, object newValue)
		{
			// A null value, or one that is not such an array, leaves the current children in
			// place.
			if (newValue != null && newValue is CellViewModel[,] cellViewModelArray && bindable != null && bindable is TwoDimensionalBindingGrid grid)
			{
				grid.Children.Clear();

				for (int row = 0; row < cellViewModelArray.GetLength(0); row++)
				{
					for (int col = 0; col < cellViewModelArray.GetLength(1); col++)
					{
						var viewModel = cellViewModelArray[row, col];
						var view = new CellView { BindingContext = viewModel };
						// Position and size are bound to the view model, so the layout follows the
						// model's X, Y, Height and Width values.
						view.SetBinding(VisualElement.XProperty, "X");
						view.SetBinding(VisualElement.YProperty, "Y");
						view.SetBinding(VisualElement.HeightProperty, "Height");
						view.SetBinding(VisualElement.WidthProperty, "Width");
						grid.Children.Add(view, row, col);
						if (row == 0 && col == 0)
						{
							// Only the top-left cell is watched; all cells are taken to share its
							// size.
							view.SizeChanged += FirstCellViewSizeChanged;
						}
					}
				}
			}
		}

		private static void FirstCellViewSizeChanged(object sender, EventArgs e)
		{
			if (sender is Label instance && instance.Parent is TwoDimensionalBindingGrid grid && instance != null && instance.Parent != null)
			{
				var cells = grid.TwoDimensionalArray;
				// Example: a 40 by 50 cell gives 40 times 0.65, a font size of 26, and through
				// PolylineWidth a line width of 28.6.
				var fontSize = Math.Min(instance.Height, instance.Width) * 0.65;
				Configurations.Constants.FontSize = (float)fontSize;
				for (int row = 0; row < cells.GetLength(0); row++)
				{
					for (int col = 0; col < cells.GetLength(1); col++)
					{
						cells[row, col].FontSize = fontSize;
					}
				}
			}
		}
	}
}
