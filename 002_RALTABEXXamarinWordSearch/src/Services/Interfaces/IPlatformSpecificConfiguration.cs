
/*
 * Per-platform settings: the main banner ad id, plus switches for services and menu items.
 */
namespace RALTABEX.Xamarin.WordSearch.Services.Interfaces
{
	public interface IPlatformSpecificConfiguration
    {
        string MainPageBannerId { get; }
        bool CanUseGoogleServices { get; }
        bool CanShowMoreGamesInSettings { get; }
        bool CanShowShareApp { get; }
    }
}
