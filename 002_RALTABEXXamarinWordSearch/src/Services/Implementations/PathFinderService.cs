/*
 * Works with screen vectors. It measures one step along each array index from the cell centers,
 * picks the best of the eight neighbour directions by projection, and turns the projected distance
 * into a count of cells.
 */
using System;
using System.Collections.Generic;
using RALTABEX.Xamarin.WordSearch.ViewModels;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Services.Implementations
{
    /// <summary>
    /// Finds the straight run of cells from the start cell toward a touched point, along the
    /// nearest of the eight directions, clipped to the board.
    /// </summary>
    public class PathFinderService : IPathFinderService
    {
        public List<CellViewModel> FindNearestPath(CellViewModel[,] cells, CellViewModel startCell, Point destinationPoint)
        {
            var path = new List<CellViewModel> { startCell };
            // Dimension 0 is the column (X) index and dimension 1 is the row, matching IndexX and
            // IndexY below.
            int columns = cells.GetLength(0), rows = cells.GetLength(1);
            var start = startCell.GetCenter();
            var toPoint = new Point(destinationPoint.X - start.X, destinationPoint.Y - start.Y);
            // The distance on the screen of one step along each index of the array.
            var stepX = columns > 1 ? Minus(cells[1, 0].GetCenter(), cells[0, 0].GetCenter()) : new Point(startCell.Width, 0);
            var stepY = rows > 1 ? Minus(cells[0, 1].GetCenter(), cells[0, 0].GetCenter()) : new Point(0, startCell.Height);

            int bestX = 0, bestY = 0;
            double bestCosine = double.MinValue;
            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dy = -1; dy <= 1; dy++)
                {
                    if (dx == 0 && dy == 0)
                        continue;
                    var direction = new Point(dx * stepX.X + dy * stepY.X, dx * stepX.Y + dy * stepY.Y);
                    // This is the projection of toPoint on the direction. Dividing only by the
                    // direction's length gives the cosine times the same length of toPoint for all
                    // eight directions, so the largest still wins. A zero toPoint scores 0
                    // everywhere, which leaves the first pair, (-1, -1).
                    var cosine = Dot(direction, toPoint) / Length(direction);
                    if (cosine > bestCosine)
                    {
                        bestCosine = cosine;
                        bestX = dx;
                        bestY = dy;
                    }
                }
            }

            var step = new Point(bestX * stepX.X + bestY * stepY.X, bestX * stepX.Y + bestY * stepY.Y);
            // Example with 40-pixel cells and toPoint (130, 10): direction (1, 0) scores 3.25
            // against 2.47 for (1, 1), and 130*40/1600 = 3.25 rounds to 3 cells.
            var steps = (int)Math.Round(Dot(step, toPoint) / Dot(step, step));
            for (int i = 1; i <= steps; i++)
            {
                int x = startCell.IndexX + i * bestX, y = startCell.IndexY + i * bestY;
                // The path stops at the board's edge instead of wrapping, so it can hold fewer
                // cells than steps.
                if (x < 0 || y < 0 || x >= columns || y >= rows)
                    break;
                path.Add(cells[x, y]);
            }

            return path;
        }

        private static Point Minus(Point a, Point b) => new Point(a.X - b.X, a.Y - b.Y);

        private static double Dot(Point a, Point b) => a.X * b.X + a.Y * b.Y;

        private static double Length(Point a) => Math.Sqrt(Dot(a, a));
    }
}
