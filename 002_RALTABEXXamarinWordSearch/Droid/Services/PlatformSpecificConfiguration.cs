/*
 * Android answers to the platform questions: settings may show more games and sharing, Google
 * services are usable, and the main banner has its ad unit id.
 */
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;

namespace RALTABEX.Xamarin.WordSearch.Droid.Services
{
    public class PlatformSpecificConfiguration : IPlatformSpecificConfiguration
    {
        public bool CanShowMoreGamesInSettings => true;

        public bool CanShowShareApp => true;

        public bool CanUseGoogleServices => true;

        public string MainPageBannerId => "ca-app-pub-0000000000000000/2222222222";
    }
}
