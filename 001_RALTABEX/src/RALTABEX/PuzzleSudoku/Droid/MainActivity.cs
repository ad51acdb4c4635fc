/*
 * Starts the Android app: it swaps the splash theme for the main theme, initialises Xamarin.Forms,
 * Essentials, popups, AdMob and cached images, and registers the Android services with the Forms
 * DependencyService. Only then does it load the shared App, so every library and service is ready
 * when the App starts. Permission results are passed on to Essentials.
 */
using Android.App;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.Runtime;
using Android.OS;
using RALTABEX.PuzzleSudoku;
using RALTABEX.PuzzleSudoku.Droid.Services;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Xamarin.Android.Core;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using Xamarin.Forms;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;

namespace RALTABEX.PuzzleSudoku.Droid
{
    /// <summary>
    /// SingleTask keeps one instance of the activity. Handling size and orientation changes itself
    /// means the activity, and with it the Forms app, is not rebuilt on rotation.
    /// </summary>
    [Activity(Label = "SUDOKU", Icon = "@mipmap/icon", Theme = "@style/Theme.Splash", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, LaunchMode = LaunchMode.SingleTask)]
    public class MainActivity : MainActivityBase
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            this.Window.RequestFeature(global::Android.Views.WindowFeatures.ActionBar);
            // Replaces the splash theme named in the attribute; this must come before
            // base.OnCreate, which builds the window with the current theme.
            SetTheme(Resource.Style.MainTheme);

            FormsAppCompatActivity.ToolbarResource = Resource.Layout.toolbar;

            base.OnCreate(savedInstanceState);

            // The Secure flag keeps the window's content out of screenshots and off non-secure
            // displays.
            this.Window.SetFlags(global::Android.Views.WindowManagerFlags.Secure, global::Android.Views.WindowManagerFlags.Secure);

            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            global::Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            Rg.Plugins.Popup.Popup.Init(this);

            MobileAds.Initialize(ApplicationContext);


            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);

            // These are registered before LoadApplication so the App can resolve them as soon as
            // it is built.
            DependencyService.RegisterSingleton<IPlatformSpecificConfiguration>(new PlatformSpecificConfiguration());
            DependencyService.RegisterSingleton<IToast>(new AndroidToast());
            DependencyService.RegisterSingleton<ILeaderboardService>(new GooglePlayGames.PlayGamesLeaderboardService());

            LoadApplication(new App());
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            global::Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
