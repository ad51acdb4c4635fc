// Stand-in for Mono.Android, the Android API, which needs a device: only the members that the
// Android heads (001, 003 and Word Search's) call. stubs/AndroidHost plays Android's part: it creates
// the launcher activity and calls its life cycle. Log and Toast print what they would show.
// Google ads' banner (AdView) keeps its unit id and the last request it loaded; a click on it
// opens the ad, which its listener hears, as on a device.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

        public void PutString(string key, string value) => _strings[key] = value;

        public string GetString(string key) => _strings.TryGetValue(key, out var value) ? value : null;
    }
}

namespace Android.Content
{
    public class Context
    {
        /// <summary>
        /// Returns the activity itself, whereas Android returns the application's global context.
        /// </summary>
        public Context ApplicationContext => this;
    }

    public class Intent
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
    }

    public enum LaunchMode
    {
        Multiple,
        SingleTop,
        SingleTask,
        SingleInstance,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }
}

namespace Android.Views
{
    public enum WindowFeatures
    {
        ActionBar = 8,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        Secure = 0x2000,
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public class View
    {
        public View(Android.Content.Context context)
        {
        }

        public ViewStates Visibility { get; set; }

        /// <summary>A tap on the view.</summary>
        public virtual bool PerformClick() => false;
    }

    public class Window
    {
        public WindowManagerFlags Flags { get; private set; }

        /// <summary>
        /// Always returns true and never throws, whereas Android reports whether the feature was
        /// enabled and throws once content is set.
        /// </summary>
        public bool RequestFeature(WindowFeatures featureId) => true;

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
            Flags = (Flags & ~mask) | (flags & mask);
        }
    }
}

namespace Android.App
{
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1,
    }

    /// <summary>An activity; the host calls its life cycle as Android would.</summary>
    public class Activity : Context
    {
        public Window Window { get; } = new Window();

        /// <summary>
        /// Does nothing here; on Android this applies the theme to the activity.
        /// </summary>
        public void SetTheme(int resId)
        {
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformStart() => OnStart();
        public void PerformResume() => OnResume();
    }
}

namespace Android.Util
{
    public static class Log
    {
        /// <summary>
        /// Prints to the console in logcat's letter/tag form and returns nothing, whereas Android
        /// writes to logcat and returns the byte count.
        /// </summary>
        public static void Debug(string tag, string msg) => Console.WriteLine($"D/{tag}: {msg}");
        public static void Info(string tag, string msg) => Console.WriteLine($"I/{tag}: {msg}");
        public static void Warn(string tag, string msg) => Console.WriteLine($"W/{tag}: {msg}");
    }
}

namespace Android.Widget
{
    using Android.Content;

    public enum ToastLength
    {
        Short,
        Long,
    }

    public class Toast
    {
        /// <summary>Texts of the toasts shown so far.</summary>
        public static List<string> Shown { get; } = new List<string>();

        private readonly string _text;

        private Toast(string text)
        {
            _text = text;
        }

        /// <summary>
        /// Ignores the context and the duration; Show records the text and prints it at once
        /// instead of displaying it on screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show()
        {
            Shown.Add(_text);
            Console.WriteLine($"[toast] {_text}");
        }
    }
}

namespace Android.Gms.Ads
{
    using Android.Content;

    public static class MobileAds
    {
        /// <summary>
        /// Does nothing; on Android this starts the ads SDK.
        /// </summary>
        public static void Initialize(Context context)
        {
        }
    }

    public sealed class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        readonly Dictionary<Java.Lang.Class, Android.OS.Bundle> _extras;

        AdRequest(Dictionary<Java.Lang.Class, Android.OS.Bundle> extras)
        {
            _extras = extras;
        }

        public Android.OS.Bundle GetNetworkExtrasBundle(Java.Lang.Class adapterClass) =>
            _extras.TryGetValue(adapterClass, out var extras) ? extras : null;

        public class Builder
        {
            readonly Dictionary<Java.Lang.Class, Android.OS.Bundle> _extras = new Dictionary<Java.Lang.Class, Android.OS.Bundle>();

            public Builder AddNetworkExtrasBundle(Java.Lang.Class adapterClass, Android.OS.Bundle extras)
            {
                _extras[adapterClass] = extras;
                return this;
            }

            public AdRequest Build() => new AdRequest(new Dictionary<Java.Lang.Class, Android.OS.Bundle>(_extras));
        }
    }

    public abstract class AdListener
    {
        public virtual void OnAdOpened()
        {
        }
    }

    public class AdView : Android.Views.View
    {
        public AdView(Context context) : base(context)
        {
        }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }

        /// <summary>The request of the last LoadAd (the stand-in's own member: the ad it would load).</summary>
        public AdRequest Request { get; private set; }

        /// <summary>
        /// Only keeps the request; unlike Android, nothing is fetched and the listener hears no
        /// load or failure.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Request = request;
        }

        /// <summary>A click on a shown ad opens it.</summary>
        public override bool PerformClick()
        {
            if (Request == null || Visibility != Android.Views.ViewStates.Visible)
                return false;
            AdListener?.OnAdOpened();
            return true;
        }

        public override string ToString() => "[ad banner " + AdUnitId + "]";
    }
}

namespace Google.Ads.Mediation.Admob
{
    /// <summary>Google ads' own network adapter; its extras bundle carries the personal-ads choice.</summary>
    public class AdMobAdapter
    {
    }
}

namespace Java.Lang
{
    /// <summary>The Java class of a bound .NET type.</summary>
    public sealed class Class
    {
        readonly Type _type;

        Class(Type type)
        {
            _type = type;
        }

        /// <summary>
        /// Wraps any .NET type and compares by that type alone, with no Java class behind it as in
        /// Xamarin.Android.
        /// </summary>
        public static Class FromType(Type type) => new Class(type);

        public override bool Equals(object obj) => obj is Class other && other._type == _type;

        public override int GetHashCode() => _type.GetHashCode();
    }
}
