/*
 * Implements the logger service by discarding every message; the plain calls return at once and
 * the async calls return an already completed task.
 */
using System.Threading.Tasks;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;

namespace RALTABEX.Sudoku.Core.Services.Implementations
{
    public class EmptyLogger : ILoggerService
    {
        public void Debug(string s)
        {
        }

        /// <summary>
        /// Returning Task.CompletedTask rather than null lets callers await it.
        /// </summary>
        public Task DebugAsync(string s)
        {
            return Task.CompletedTask;
        }

        public void Info(string s)
        {
        }

        public Task InfoAsync(string s)
        {
            return Task.CompletedTask;
        }

        public void Warn(string s)
        {
        }
    }
}
