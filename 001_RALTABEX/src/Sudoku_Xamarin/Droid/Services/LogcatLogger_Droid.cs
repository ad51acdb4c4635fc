/*
 * Writes log messages to Android logcat under one fixed tag, at debug, info and warning levels.
 */
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using System.Threading.Tasks;

namespace Sudoku_Xamarin.Droid.Services
{
    public class LogcatLogger_Droid : ILoggerService
    {
        /// <summary>
        /// Filter logcat by this tag to see only this app's messages.
        /// </summary>
        const string Tag = "raltabex";


        public void Debug(string s)
        {
            Android.Util.Log.Debug(Tag, s);
        }

        /// <summary>
        /// Logs at once and returns a task that is already complete, so awaiting it never yields.
        /// </summary>
        public Task DebugAsync(string s)
        {
            Debug(s);
            return Task.CompletedTask;
        }

        public void Info(string s)
        {
            Android.Util.Log.Info(Tag, s);
        }

        public Task InfoAsync(string s)
        {
            Info(s); 
            return Task.CompletedTask;
        }

        public void Warn(string s)
        {
            Android.Util.Log.Warn(Tag, s);
        }
    }
}
