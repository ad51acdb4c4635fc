/*
 * ILoggerService implementation in which the async and synchronous methods for each level all go
 * through WriteToOutput with a level tag of INFO, DEBUG or WARN; the async variants finish at once
 * and return Task.CompletedTask.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;

namespace RALTABEX.PuzzleSudoku.Core.Services.Implementations
{
    public class ConsoleLoggerService : ILoggerService
    {
        private string GetFormattedTime()
        {
            // The 24-hour format includes milliseconds, for example 14:05:09.042.
            return DateTime.Now.ToString("HH:mm:ss.fff");
        }


        public Task InfoAsync(string s)
        {
            return WriteAsync("INFO", s);
        }

        public Task DebugAsync(string s)
        {
            return WriteAsync("DEBUG", s);
        }

        private Task WriteAsync(string logLevel, string s)
        {
            WriteToOutput(logLevel, s);
            // An already completed task lets awaiting callers continue immediately without
            // yielding.
            return Task.CompletedTask;
        }

        private void WriteToOutput(string logLevel, string s)
        {
        }

        public void Debug(string s)
        {
            WriteToOutput("DEBUG", s);
        }

        public void Info(string s)
        {
            WriteToOutput("INFO", s);
        }

        public void Warn(string s)
        {
            WriteToOutput("WARN", s);
        }
    }
}
