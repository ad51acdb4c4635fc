/*
 * Writes each log message as one tab-separated record: local time, then level, then text. The
 * record is appended through IFileOperations to log.txt in the user's Documents folder. The plain
 * and async paths build the same record and differ only in which file call they make, and Warn has
 * only a plain form here.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using RALTABEX.Core.Persistence;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;

namespace RALTABEX.Sudoku.Core.Services.Implementations
{
    public class FileLoggerService : ILoggerService
    {
        private readonly IFileOperations _fileOperations;

        public FileLoggerService(IFileOperations fileOperations)
        {
            // The file operations object is required; a null one throws at construction.
            _fileOperations = fileOperations ?? throw new ArgumentNullException(nameof(fileOperations));
        }
        
        public Task DebugAsync(string s)
        {
            return WriteAsync("DEBUG", s);
        }

        public Task InfoAsync(string s)
        {
            return WriteAsync("INFO", s);
        }

        public void Debug(string s)
        {
            Write("DEBUG", s);
        }

        public void Info(string s)
        {
            Write("INFO", s);
        }

        private void Write(string logLevel, string s)
        {
            // Example: Info("Game saved") at 14:03:07.125 appends 14:03:07.125, a tab, INFO, a
            // tab, then Game saved; no line break is added here.
            _fileOperations.CreateOrAppend(GetFileName(), GetFormattedTime() + "\t" + logLevel + "\t" + s);
        }
        private string GetFormattedTime()
        {
            // Local time of day to the millisecond, with no date.
            return DateTime.Now.ToString("HH:mm:ss.fff");
        }

        private async Task WriteAsync(string logLevel, string s)
        {
            await _fileOperations.CreateOrAppendAsync(GetFileName(), GetFormattedTime() + "\t" + logLevel + "\t" + s);
        }

        private string GetFileName()
        {
            // Rebuilt on every write, so each record goes to the Documents folder as resolved at
            // that moment.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "log.txt");
        }

        public void Warn(string s)
        {
            Write("WARN", s);
        }
    }
}
