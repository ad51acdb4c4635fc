// Stand-in for Mono.Android, the Android API, which needs a device: only the members that the
// Android heads (001, 003 and Word Search's) call. stubs/AndroidHost plays Android's part: it creates
// the launcher activity and calls its life cycle. Log and Toast print what they would show.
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
    }
}

namespace Android.Content
{
    public class Context
    {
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

    public class Window
    {
        public WindowManagerFlags Flags { get; private set; }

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
        public static void Initialize(Context context)
        {
        }
    }
}
