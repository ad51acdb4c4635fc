/*
 * Republishes three Android activity callbacks (activity result, resume and start) as .NET events.
 * Each override calls the base implementation first and then raises its event for any subscribers.
 * A static property holds the most recently created instance, so other code can subscribe without
 * being given a reference.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using RALTABEX.Xamarin.Android.Core.CustomEvents;
using Xamarin.Forms.Platform.Android;

namespace RALTABEX.Xamarin.Android.Core
{
    public abstract class MainActivityBase : FormsAppCompatActivity
    {
        #region Field

        public static MainActivityBase Instance { get; private set; }

        #endregion

        #region Activity Methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Assigned before base.OnCreate, so Instance is already set while that call runs. A
            // later-created activity replaces it.
            Instance = this;

            base.OnCreate(savedInstanceState);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            var eventArg = new ActivityResultEventArgs(requestCode,resultCode,data);
            OnActivityResultEvent(eventArg);

        }

        #endregion


        public event EventHandler<ActivityResultEventArgs> ActivityResultEvent;

        protected virtual void OnActivityResultEvent(ActivityResultEventArgs e)
        {
            ActivityResultEvent?.Invoke(this, e);
        }

        public event EventHandler Resume;

        protected override void OnResume()
        {
            base.OnResume();

            Resume?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler Start;

        protected override void OnStart()
        {
            base.OnStart();

            Start?.Invoke(this, EventArgs.Empty);
        }
    }
}
