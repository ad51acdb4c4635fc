/*
 * Completes a digit string by depth-first backtracking. A first pass fills each empty cell that
 * has exactly one candidate. The recursive Solve then tries candidates in ascending order cell by
 * cell and returns the first completed string, or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RALTABEX.Sudoku.Core.Solver
{
    class SudokuSolver2
    {
        public static string Solve(string s)
        {
            StringBuilder sb = new StringBuilder(s);
            for (int i = 0; i < 81; ++i)
                if (sb[i] == '0')
                {
                    // Candidates come from the original s, not sb, so values placed earlier in
                    // this pass don't narrow later cells.
                    char[] unused = UnusedValues(s, i).ToArray();
                    sb[i] = unused.Count() == 1 ? unused.Single() : '0';
                }
            return Solve(sb.ToString(), 0);
        }

        static string Solve(string s, int i)
        {
            if (i == 81) return s;
            if (s[i] != '0') return Solve(s, i + 1);
            foreach (char a in UnusedValues(s, i))
            {
                StringBuilder sb = new StringBuilder(s); sb[i] = a;
                string r = Solve(sb.ToString(), i + 1);
                if (r != null) return r;
            }
            return null;
        }

        static IEnumerable<char> UnusedValues(string x, int i)
        {
            // Index 0 starts false, so empty '0' cells never count as a candidate.
            bool[] result = new bool[10] { false, true, true, true, true, true, true, true, true, true };
            for (int j = 0; j < 9; ++j)
            {
                result[x[i / 9 * 9 + j] - '0'] = false;
                result[x[i % 9 + j * 9] - '0'] = false;
                // For the box, i/27*27 is the first row and i%9/3*3 the first column. For example,
                // i = 40 and j = 4 give 27 + 9 + 3 + 1 = 40.
                result[x[i / 27 * 27 + j / 3 * 9 + i % 9 / 3 * 3 + j % 3] - '0'] = false;
            }
            for (char a = '1'; a <= '9'; ++a) if (result[a - '0']) yield return a;
        }
    }
}
