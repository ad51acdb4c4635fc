/*
 * Looks up a string value by its key.
 */
namespace RALTABEX.Xamarin.WordSearch.Services
{
    public interface IResourceReaderService
    {
        string Get(string key);
    }
}
