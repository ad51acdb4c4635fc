// Stand-in for Xamarin.Essentials: the package served here is the reference build, whose members throw
// off a device. This plays its Android implementation for the members that the apps call.
// Preferences live in a file under the app's data folder: $ESSENTIALS_DATA_DIR, else
// <LocalApplicationData>/RALTABEX. Launcher and Share record and print what they would open.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        /// <summary>
        /// Does nothing here; in Xamarin.Essentials this keeps the activity for the members that
        /// need it.
        /// </summary>
        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle)
        {
        }

        /// <summary>
        /// Does nothing here; in Xamarin.Essentials this completes pending permission requests with
        /// the user's answer.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }
    }

    /// <summary>Key-value preferences kept in a file, so that they survive a restart.</summary>
    public static class Preferences
    {
        static readonly object Gate = new object();

        static string FilePath
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("ESSENTIALS_DATA_DIR");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RALTABEX");
                return Path.Combine(folder, "preferences.txt");
            }
        }

        static Dictionary<string, string> Load()
        {
            var path = FilePath;
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            return File.ReadAllLines(path)
                .Select(line => line.Split('\t'))
                .ToDictionary(parts => Uri.UnescapeDataString(parts[0]), parts => Uri.UnescapeDataString(parts[1]));
        }

        static void Save(Dictionary<string, string> values)
        {
            var path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
        }

        static T Get<T>(string key, T defaultValue, Func<string, T> parse)
        {
            lock (Gate)
                return Load().TryGetValue(key, out var value) ? parse(value) : defaultValue;
        }

        static void Store(string key, string value)
        {
            lock (Gate)
            {
                var values = Load();
                if (value == null)
                    values.Remove(key);
                else
                    values[key] = value;
                Save(values);
            }
        }

        public static bool ContainsKey(string key)
        {
            lock (Gate)
                return Load().ContainsKey(key);
        }

        public static void Remove(string key) => Store(key, null);

        public static void Set(string key, string value) => Store(key, value);
        public static void Set(string key, bool value) => Store(key, value.ToString());
        public static void Set(string key, int value) => Store(key, value.ToString(CultureInfo.InvariantCulture));
        public static void Set(string key, DateTime value) => Store(key, value.ToBinary().ToString(CultureInfo.InvariantCulture));

        public static string Get(string key, string defaultValue) => Get(key, defaultValue, v => v);
        public static bool Get(string key, bool defaultValue) => Get(key, defaultValue, bool.Parse);
        public static int Get(string key, int defaultValue) => Get(key, defaultValue, v => int.Parse(v, CultureInfo.InvariantCulture));
        public static DateTime Get(string key, DateTime defaultValue) => Get(key, defaultValue, v => DateTime.FromBinary(long.Parse(v, CultureInfo.InvariantCulture)));
    }

    public enum DisplayOrientation
    {
        Unknown,
        Portrait,
        Landscape,
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density, DisplayOrientation orientation)
        {
            Width = width;
            Height = height;
            Density = density;
            Orientation = orientation;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
        public DisplayOrientation Orientation { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>The screen; the Android platform stand-in sets it when the screen turns.</summary>
        public static DisplayInfo MainDisplayInfo { get; set; } = new DisplayInfo(1080, 1920, 2.625, DisplayOrientation.Portrait);

        /// <summary>
        /// Only holds the flag here; in Xamarin.Essentials setting it keeps the screen awake
        /// through the activity's window.
        /// </summary>
        public static bool KeepScreenOn { get; set; }
    }

    public enum DevicePlatform
    {
        Unknown,
        Android,
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;
    }

    public static class Launcher
    {
        /// <summary>What the apps asked to open, in order.</summary>
        public static List<string> Opened { get; } = new List<string>();

        public static Task OpenAsync(string uri)
        {
            Opened.Add(uri);
            Console.WriteLine($"[launcher] open {uri}");
            return Task.CompletedTask;
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Uri { get; set; }
    }

    public static class Share
    {
        /// <summary>What the apps asked to share, in order.</summary>
        public static List<ShareTextRequest> Requests { get; } = new List<ShareTextRequest>();

        public static Task RequestAsync(ShareTextRequest request)
        {
            Requests.Add(request);
            Console.WriteLine($"[share] {request.Title}: {request.Text} {request.Uri}");
            return Task.CompletedTask;
        }
    }
}
