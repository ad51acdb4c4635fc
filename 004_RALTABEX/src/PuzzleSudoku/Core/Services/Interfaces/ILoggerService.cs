/*
 * Logging contract: awaitable Info and Debug, plus synchronous Debug, Info and Warn, each taking
 * one message string.
 */
using System.Threading.Tasks;

namespace RALTABEX.PuzzleSudoku.Core.Services.Interfaces
{
    public interface ILoggerService
    {
        Task InfoAsync(string s);
        Task DebugAsync(string s);

        void Debug(string s);
        void Info(string s);
        void Warn(string s);
    }
}
