/*
 * Declares a lookup that returns a resource string for a key.
 */
namespace RALTABEX.Sudoku.Core.Services.Interfaces
{
    public interface IResourceReaderService
    {
        string Get(string key);
    }
}
