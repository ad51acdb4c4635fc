/*
 * Exposes read-only platform settings: two string identifiers and three boolean flags that turn
 * optional features on.
 */
namespace RALTABEX.Sudoku.Core.Services.Interfaces
{
    public interface IPlatformSpecificConfiguration
    {
        string MainPageBannerId { get; }
        bool CanUseGoogleServices { get; }
        bool CanShowMoreGamesInSettings { get; }
        bool CanShowShareApp { get; }
        string InterstitialAddId { get; }
    }
}
