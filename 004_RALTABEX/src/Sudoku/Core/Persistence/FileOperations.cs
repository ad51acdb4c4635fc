using System.IO;
using System.Threading.Tasks;

namespace RALTABEX.Core.Persistence
{
    public interface IFileOperations
    {
        void CreateOrAppend(string fileName, string line);
        Task CreateOrAppendAsync(string fileName, string line);
    }

    /// <summary>
    /// Appends a line to a file, creating the file when it does not exist.
    /// </summary>
    public class FileOperations : IFileOperations
    {
        public void CreateOrAppend(string fileName, string line)
        {
            File.AppendAllText(fileName, line + "\n");
        }

        public async Task CreateOrAppendAsync(string fileName, string line)
        {
            using (var writer = File.AppendText(fileName))
            {
                await writer.WriteLineAsync(line);
            }
        }
    }
}
