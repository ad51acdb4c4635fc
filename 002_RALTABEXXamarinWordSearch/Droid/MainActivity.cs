/*
 * Starts the word search app on Android. It swaps the splash theme for the main one and sets up
 * Xamarin.Forms, Xamarin.Essentials, the popup plugin, mobile ads and cached image loading. It
 * then registers the Android versions of the platform services and finally loads the shared App.
 */
using Android.App;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.OS;
using Android.Runtime;
using RALTABEX.Xamarin.Android.Core;
using RALTABEX.Xamarin.WordSearch.Droid.Services;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace RALTABEX.Xamarin.WordSearch.Droid
{
    [Activity(Label = "WORD SEARCH", Icon = "@mipmap/icon", Theme = "@style/Theme.Splash", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, LaunchMode = LaunchMode.SingleTask)]
    public class MainActivity : MainActivityBase
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // This runs before base.OnCreate so the activity's views are built with MainTheme
            // rather than the splash theme named in the Activity attribute.
            SetTheme(Resource.Style.MainTheme);

            FormsAppCompatActivity.ToolbarResource = Resource.Layout.toolbar;

            base.OnCreate(savedInstanceState);

            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            global::Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            Rg.Plugins.Popup.Popup.Init(this);

            MobileAds.Initialize(ApplicationContext);

            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);

            // Both services are registered before LoadApplication, so they are in place by the
            // time App is built.
            DependencyService.RegisterSingleton<IPlatformSpecificConfiguration>(new PlatformSpecificConfiguration());
            DependencyService.RegisterSingleton<ILeaderboardService>(new GooglePlayGames.PlayGamesLeaderboardService());

            LoadApplication(new App());
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Essentials gets the permission results first so its pending permission requests can
            // complete, and then the base activity gets them.
            global::Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
