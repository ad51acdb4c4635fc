/*
 * Compile-time settings shared across the app: an ad frequency count, the Android application
 * name, ad and leaderboard identifiers, outbound links for terms, privacy and other games, and
 * keys for stored preferences.
 */
namespace RALTABEX.PuzzleSudoku.Core.Configurations
{
    public class StaticConfiguration
    {
        public const int AdsShowFrequency = 3;

        public const string AndroidApplicationName = "SUDOKU";

        public const string ApplicationAdCode = "YOUR_ADMOB_APP_ID";

        /// <summary>
        /// One leaderboard identifier per difficulty level: easy, medium, hard and expert.
        /// </summary>
        public const string EasyLeaderboard = "YOUR_EASY_LEADERBOARD_ID";
        public const string MediumLeaderboard = "YOUR_MEDIUM_LEADERBOARD_ID";
        public const string HardLeaderboard = "YOUR_HARD_LEADERBOARD_ID";
        public const string ExpertLeaderboard = "YOUR_EXPERT_LEADERBOARD_ID";

        /// <summary>
        /// These links are internal, so only this assembly can read them.
        /// </summary>
        internal const string TermsAndConditionsUrl = "http://www.puzzlemaker.example/appterms/sudoku-terms-and-conditions.html";
        internal const string PrivacyPolicyUrl = "http://www.puzzlemaker.example/privacypolicies/sudoku-free-privacy-policy.html";
        internal const string AllGamesUrl = "https://play.google.com/store/apps/developer?id=Puzzle+Maker";

        /// <summary>
        /// Keys under which settings are saved; if a key string changes, values saved under the old
        /// key are no longer found.
        /// </summary>
        internal static class Preferences
        {
            internal const string TermsAndConditionAcceptance = "pdmkodsouhlaseny";

            internal const string AdsPersonalization = "mzpouztperzrekl";
        }
    }
}
