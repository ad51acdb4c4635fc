using Android.App;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.Runtime;
using Android.OS;
using RALTABEX.PuzzleSudoku;
using RALTABEX.Sudoku.Android.Core.Base;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;

namespace RALTABEX.PuzzleSudoku.Droid
{
    [Activity(Label = "SUDOKU", Icon = "@mipmap/icon", Theme = "@style/Theme.Splash", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, LaunchMode = LaunchMode.SingleTask)]
    public class MainActivity : MainActivityBase
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            this.Window.RequestFeature(global::Android.Views.WindowFeatures.ActionBar);
            SetTheme(Resource.Style.MainTheme);

            FormsAppCompatActivity.ToolbarResource = Resource.Layout.toolbar;

            base.OnCreate(savedInstanceState);

            this.Window.SetFlags(global::Android.Views.WindowManagerFlags.Secure, global::Android.Views.WindowManagerFlags.Secure);

            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            Rg.Plugins.Popup.Popup.Init(this);

            MobileAds.Initialize(ApplicationContext);


            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);

            LoadApplication(new App());
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
