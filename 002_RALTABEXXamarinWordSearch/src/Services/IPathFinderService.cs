/*
 * Finds a list of cells leading from a start cell toward a point in the grid.
 */
using RALTABEX.Xamarin.WordSearch.ViewModels;
using System.Collections.Generic;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Services
{
    public interface IPathFinderService
    {
        List<CellViewModel> FindNearestPath(CellViewModel[,] cells, CellViewModel startCell, Point destinationPoint);
    }
}
