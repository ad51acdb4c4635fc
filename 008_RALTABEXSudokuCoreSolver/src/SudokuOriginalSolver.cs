/*
 * Fills a 9×9 grid by repeatedly placing forced digits, without guessing. Each step rebuilds the
 * candidate bitmasks in _aids from the current grid and collects empty cells that have a single
 * candidate or that are the only place for a digit in their column or 3×3 box. It places the first
 * of these and starts over. It stops when nothing is forced, so the returned grid may still
 * contain zeros.
 */
using System;

namespace RALTABEX.Sudoku.Core.Solver
{
    /// <summary>
    /// This class is the original solver.
    /// </summary>
    internal class SudokuOriginalSolver
    {
        readonly int[,] _facts = new int[9, 9];
        /// <summary>
        /// Candidate bitmask per cell, indexed like _sudoku: bit k set means digit k+1 may still go
        /// there, so 511 means all nine remain.
        /// </summary>
        readonly int[,] _aids = new int[9, 9];
        int[,] _sudoku;

        /// <summary>
        /// Works on a private copy, so the caller's array is left unchanged.
        /// </summary>
        public int[,] Solve(int[,] initialGame)
        {
            _sudoku = new int[9, 9];
            Copy(initialGame, _sudoku);

            if (SolvePuzzle())
            {
                return _sudoku;
            }
            return null;
        }

        private bool SolvePuzzle()
        {
            while (SolveStep()) { }

            return true;
        }

        private bool SolveStep()
        {
            SolutionStepList ssl = ComputePossibleSteps();
            if (ssl.Count() == 0)
                return false;

            // Only the first step is applied, because one placement changes its peers' candidates;
            // everything is recomputed before the next placement.
            ApplySolutionStep(ssl.getItem(0));

            return true;
        }

        private void ApplySolutionStep(SolutionStep solutionStep)
        {
            _sudoku[solutionStep.y, solutionStep.x] = solutionStep.number;
            _facts[solutionStep.y, solutionStep.x] = 0;
        }

        private void EnumeratePossibilities()
        {
            Int32 x;
            Int32 y;
            Int32 square_x;
            Int32 square_y;
            Int32 xOrg;
            Int32 yOrg;
            Int32 anti;

            for (y = 0; y < 9; y++)
            {
                for (x = 0; x < 9; x++)
                {
                    // Every cell restarts at 511, so the masks depend on the current grid alone.
                    _aids[x, y] = (1 << 9) - 1;
                }
            }

            for (y = 0; y < 9; y++)
            {
                for (x = 0; x < 9; x++)
                {
                    // Here x indexes the first (row) dimension of the grid, and y the second.
                    if (_sudoku[x, y] > 0)
                    {
                        // A filled cell keeps only its own digit, and anti clears that digit from
                        // its peers. For example, digit 5 is bit 16, so anti = 511 & ~16 = 495.
                        _aids[x, y] = 1 << (_sudoku[x, y] - 1);
                        anti = ((1 << 9) - 1) & ~(1 << (_sudoku[x, y] - 1));

                        square_x = y / 3;
                        square_y = x / 3;
                        for (yOrg = 0; yOrg < 3; yOrg++)
                        {
                            for (xOrg = 0; xOrg < 3; xOrg++)
                            {
                                // Skips the cell itself so that its single-bit mask survives.
                                if (((square_y * 3) + xOrg != x) || ((square_x * 3) + yOrg != y))
                                {
                                    _aids[square_y * 3 + xOrg, square_x * 3 + yOrg] &= anti;
                                }
                            }
                        }

                        // A single loop clears the digit from the rest of the cell's row ([x,
                        // yOrg]) and from the rest of its column ([yOrg, y]).
                        for (yOrg = 0; yOrg < 9; yOrg++)
                        {
                            if (yOrg != y)
                                _aids[x, yOrg] &= anti;

                            if (yOrg != x)
                                _aids[yOrg, y] &= anti;
                        }
                    }
                }
            }
        }

        private SolutionStepList ComputePossibleSteps()
        {
            EnumeratePossibilities();

            Int32 x;
            Int32 y;
            Int32 xOrg;
            Int32 yOrg;
            Int32 square_x;
            Int32 square_y;
            Int32 orAll;
            Int32 single;
            SolutionStepList ssl = new SolutionStepList();


            for (y = 0; y < 9; y++)
            {
                for (x = 0; x < 9; x++)
                {
                    // log2(mask)+1 is whole only for a one-bit mask, and it then names the digit:
                    // mask 8 gives 3 + 1 = 4.
                    Double doubleAid = Math.Log(_aids[x, y], 2) + 1;

                    // The > 0 test is needed because a mask of 0 gives negative infinity, which
                    // equals its own floor.
                    if (doubleAid == Math.Floor(doubleAid) && _aids[x, y] > 0)
                    {
                        if (_sudoku[x, y] == 0)
                        {
                            // The constructor takes the second index first, so step.y holds x, and
                            // ApplySolutionStep writes back to [x, y].
                            ssl.Add(new SolutionStep(y, x, Convert.ToInt32(doubleAid)));
                        }
                    }
                }
            }


            // For cell [y, x], ORs the masks of the other eight cells in column x; the bits left
            // in 511 - orAll are digits that no other cell there can take.
            for (x = 0; x < 9; x++)
            {
                for (y = 0; y < 9; y++)
                {
                    orAll = 0;
                    for (yOrg = 0; yOrg < 9; yOrg++)
                    {
                        if (yOrg != y)
                            orAll |= _aids[yOrg, x];
                    }

                    single = _aids[y, x] & ((1 << 9) - 1 - orAll);

                    if (_sudoku[y, x] == 0 && single > 0)
                    {
                        Double doubleSingle = Math.Log(single, 2) + 1;
                        ssl.Add(new SolutionStep(x, y, Convert.ToInt32(doubleSingle)));
                    }
                }
            }

            // Runs the same test against the other eight cells of the cell's 3×3 box.
            for (y = 0; y < 9; y++)
            {
                for (x = 0; x < 9; x++)
                {
                    square_x = y / 3;
                    square_y = x / 3;
                    orAll = 0;
                    for (yOrg = 0; yOrg < 3; yOrg++)
                    {
                        for (xOrg = 0; xOrg < 3; xOrg++)
                        {
                            Int32 Y = square_x * 3 + yOrg;
                            Int32 X = square_y * 3 + xOrg;

                            if ((X != x) || (Y != y))
                                orAll |= _aids[X, Y];
                        }
                    }

                    single = _aids[x, y] & ((1 << 9) - 1 - orAll);

                    if (_sudoku[x, y] == 0 && single > 0)
                    {
                        Double doubleSingle = Math.Log(single, 2) + 1;
                        ssl.Add(new SolutionStep(y, x, Convert.ToInt32(doubleSingle)));
                    }
                }
            }

            return ssl;
        }


        private void Copy(int[,] arrayFrom, int[,] arrayTo)
        {
            Int32 x;
            Int32 y;

            for (y = 0; y < arrayFrom.GetLength(0); y++)
            {
                for (x = 0; x < arrayFrom.GetLength(1); x++)
                {
                    arrayTo[y, x] = arrayFrom[y, x];
                }
            }
        }
    }
}
