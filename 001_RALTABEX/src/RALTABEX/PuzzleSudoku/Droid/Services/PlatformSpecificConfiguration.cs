/*
 * Answers the platform settings for Android: more games, app sharing and Google services are
 * turned on, and fixed AdMob unit ids are given for the banner and interstitial ads.
 */
using RALTABEX.Sudoku.Core.Services.Interfaces;

namespace RALTABEX.PuzzleSudoku.Droid.Services
{
    public class PlatformSpecificConfiguration : IPlatformSpecificConfiguration
    {
        public bool CanShowMoreGamesInSettings => true;

        public bool CanShowShareApp => true;

        public bool CanUseGoogleServices => true;

        public string MainPageBannerId => "ca-app-pub-0000000000000000/0000000000";

        public string InterstitialAddId => "ca-app-pub-0000000000000000/1111111111";
    }
}
