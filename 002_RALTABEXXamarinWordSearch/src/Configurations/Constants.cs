/*
 * Holds app-wide settings: ad and leaderboard identifiers, external links, preference keys, the
 * colors of selection lines, and a font size shared at runtime. The grid writes FontSize and the
 * board renderer reads PolylineWidth, which is derived from it. Messages supplies string keys
 * whose values equal their own names.
 */
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Configurations
{
    public class Constants
    {
        public const string AdMobApplicationId = "YOUR_ADMOB_APPLICATION_ID";

        public const string EasyLeaderboard = "YOUR_EASY_LEADERBOARD_ID";
        public const string MediumLeaderboard = "YOUR_MEDIUM_LEADERBOARD_ID";
        public const string HardLeaderboard = "YOUR_HARD_LEADERBOARD_ID";
        public const string ExpertLeaderboard = "YOUR_EXPERT_LEADERBOARD_ID";

        public static Color PolylineInProgressColor = Color.Green;
        public static Color PolylineFinishedColor = Color.Red;

        public static float MaxFontSize { get; } = 30f;
        /// <summary>
        /// Computed on every read, so it follows the latest FontSize; a FontSize of 20 gives 22.
        /// Until FontSize is set, it is 0.
        /// </summary>
        public static float PolylineWidth => (float)(FontSize * 1.1);
        /// <summary>
        /// Static and shared by every page; the shown code writes it when the first grid cell
        /// changes size.
        /// </summary>
        public static float FontSize { get; set; }

        internal const string TermsAndConditionsUrl = "http://www.gamestudio.example/appterms/word-search-terms-and-conditions.html";
        internal const string PrivacyPolicyUrl = "http://www.gamestudio.example/privacypolicies/wordsearch-free-privacy-policy.html";
        internal const string AllGamesUrl = "https://play.google.com/store/apps/developer?id=Example+Studio";
        internal const string AdsPersonalizationKey = "AdsPersonalizationPreference";
        /// <summary>
        /// Read and written by AdMobView.
        /// </summary>
        internal const string LastAdClickKey = "test123.p0slednIzmacknuti";
        /// <summary>
        /// AdMobView shows no ad for this many hours after one is opened.
        /// </summary>
        internal const int CanShowAddAgainAfterHours = 12;
    }

    public class Messages
	{
		/// <summary>
		/// nameof makes each value equal to the constant's own name, so a key cannot drift from its
		/// identifier.
		/// </summary>
		public const string MainPageIsBusy = nameof(MainPageIsBusy);
		public const string GamePage_OrientationChanged = nameof(GamePage_OrientationChanged);
	}
}
