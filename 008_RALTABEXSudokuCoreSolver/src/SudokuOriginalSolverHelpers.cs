/*
 * SolutionStepList holds the placements gathered by SudokuOriginalSolver, which reads its Count
 * and first item. SolutionStep records one placement as two grid indices and the digit to write.
 */
using System;
using System.Collections.Generic;

namespace RALTABEX.Sudoku.Core.Solver
{
    /// <summary>
    /// Helper classes
    /// </summary>
    class SolutionStepList
    {
        List<SolutionStep> L;

        internal SolutionStepList()
        {
            L = new List<SolutionStep>();
        }

        /// <summary>
        /// A match needs both indices and the digit to be equal; the same cell with another digit
        /// does not match.
        /// </summary>
        private bool Search(SolutionStep ss)
        {
            for (Int32 i = 0; i < L.Count; i++)
            {
                SolutionStep tmpss = L[i];

                if (ss.x == tmpss.x && ss.y == tmpss.y && ss.number == tmpss.number)
                {
                    return true;
                }
            }
            return false;
        }

        internal void Add(SolutionStep ss)
        {
            // Duplicates are kept, so one placement can appear once for each rule that found it.
            L.Add(ss);
        }

        internal Int32 Count()
        {
            return L.Count;
        }

        internal SolutionStep getItem(Int32 index)
        {
            return L[index];
        }
    }


    class SolutionStep
    {
        internal Int32 x;
        internal Int32 y;
        internal Int32 number;

        internal SolutionStep()
        {
            this.x = 0;
            this.y = 0;
            this.number = 0;
        }

        internal SolutionStep(Int32 x, Int32 y, Int32 number)
        {
            this.x = x;
            this.y = y;
            this.number = number;
        }
    }
}
