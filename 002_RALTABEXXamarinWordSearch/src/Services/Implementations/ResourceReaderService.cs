using RALTABEX.Xamarin.WordSearch.Resources.Localizations;

namespace RALTABEX.Xamarin.WordSearch.Services.Implementations
{
    /// <summary>
    /// Reads texts from the Localization resources; a missing key gives the key itself.
    /// </summary>
    public class ResourceReaderService : IResourceReaderService
    {
        public string Get(string key)
        {
            return Localization.ResourceManager.GetString(key, Localization.Culture) ?? key;
        }
    }
}
