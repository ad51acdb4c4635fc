// Part of the stand-in for Xamarin.Forms.Platform.Android (see HeadlessPlatform.cs): the services that
// Forms.Init installs on a device, played headless.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>Device.PlatformServices: what Forms.Init on Android installs (AndroidPlatformServices).</summary>
    sealed class HeadlessPlatformServices : IPlatformServices
    {
        readonly HeadlessPlatform _p;
        public HeadlessPlatformServices(HeadlessPlatform p) { _p = p; }

        public bool IsInvokeRequired => !_p.MainThread.IsCurrent;
        public OSAppTheme RequestedTheme => _p.Theme;
        public string RuntimePlatform => _p.RuntimePlatform;
        public void BeginInvokeOnMainThread(Action action) => _p.MainThread.Enqueue(action);
        public Ticker CreateTicker() => new HeadlessTicker(_p.MainThread);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => _p.MainThread.StartTimer(interval, callback);
        public void OpenUriAction(Uri uri) => Xamarin.Essentials.Launcher.OpenAsync(uri.ToString());
        public void QuitApplication() { }
        public Color GetNamedColor(string name) => Color.Default;
        /// <summary>
        /// A URI image never loads here because the stream is always null; the Android platform
        /// services download it over HTTP.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(null);
        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage(Path.Combine(Path.GetTempPath(), "xamarin-forms-store"));
        public string GetMD5Hash(string input) => GetHash(input);

        public string GetHash(string input)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
        }

        // Android-like sp values.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14; // Default, Small
            }
        }

        /// <summary>Fake "native" measurement: monospace-ish text metrics, fixed size for other controls.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text; double font;
            switch (view)
            {
                case Label l: text = l.Text ?? l.FormattedText?.ToString(); font = l.FontSize; break;
                case Button b: text = b.Text; font = b.FontSize; break;
                case Entry e: text = string.IsNullOrEmpty(e.Text) ? e.Placeholder : e.Text; font = e.FontSize; break;
                case Editor ed: text = ed.Text; font = ed.FontSize; break;
                default: return new SizeRequest(new Size(40, 40));
            }
            if (font <= 0) font = 14;
            double charWidth = font * 0.55, lineHeight = Math.Ceiling(font * 1.3);
            double natural = Math.Ceiling((text ?? "").Length * charWidth);
            double width = double.IsPositiveInfinity(widthConstraint) ? natural : Math.Min(natural, widthConstraint);
            int lines = width > 0 ? Math.Max(1, (int)Math.Ceiling(natural / width)) : 1;
            var size = new Size(width, lines * lineHeight);
            if (view is Button) size = new Size(size.Width + 32, Math.Max(size.Height + 16, 48));
            if (view is Entry) size = new Size(size.Width, Math.Max(size.Height, 48));
            return new SizeRequest(size, new Size(Math.Min(size.Width, charWidth), lineHeight));
        }
    }

    /// <summary>The app's isolated storage (UriImageSource's cache), kept in a folder.</summary>
    sealed class FolderStorage : IIsolatedStorageFile
    {
        readonly string _root;
        public FolderStorage(string root) { _root = root; }
        string Full(string path) => Path.Combine(_root, path);
        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(File.Open(Full(path), mode, access));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
    }

    /// <summary>Device.Info (AndroidDeviceInfo on a device).</summary>
    sealed class HeadlessDeviceInfo : DeviceInfo
    {
        Size _scaled;
        readonly double _scale;
        public HeadlessDeviceInfo(Size scaled, double scale) { _scale = scale; SetScreen(scaled); }

        public override Size PixelScreenSize => new Size(_scaled.Width * _scale, _scaled.Height * _scale);
        public override Size ScaledScreenSize => _scaled;
        public override double ScalingFactor => _scale;

        public void SetScreen(Size scaled)
        {
            _scaled = scaled;
            OnPropertyChanged(nameof(ScaledScreenSize));
            OnPropertyChanged(nameof(PixelScreenSize));
            CurrentOrientation = scaled.Width > scaled.Height ? DeviceOrientation.Landscape : DeviceOrientation.Portrait;
            Xamarin.Essentials.DeviceDisplay.MainDisplayInfo = new Xamarin.Essentials.DisplayInfo(PixelScreenSize.Width, PixelScreenSize.Height, _scale,
                scaled.Width > scaled.Height ? Xamarin.Essentials.DisplayOrientation.Landscape : Xamarin.Essentials.DisplayOrientation.Portrait);
        }
    }

    /// <summary>ISystemResourcesProvider: `new Application()` fails without one (Device.Styles.* keys).</summary>
    sealed class HeadlessResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var d = new ResourceDictionary();
            void Add(string key, double size) =>
                d[key] = new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
            Add(Device.Styles.TitleStyleKey, 24);
            Add(Device.Styles.SubtitleStyleKey, 16);
            Add(Device.Styles.BodyStyleKey, 16);
            Add(Device.Styles.ListItemTextStyleKey, 16);
            Add(Device.Styles.ListItemDetailTextStyleKey, 14);
            Add(Device.Styles.CaptionStyleKey, 12);
            return d;
        }
    }

    /// <summary>IDeserializer behind Application.Properties / SavePropertiesAsync, kept in memory.</summary>
    public sealed class InMemoryPropertiesStore : IDeserializer
    {
        /// <summary>
        /// The Android deserializer writes the properties to a file in isolated storage; this one
        /// keeps them only in Saved, so they last only as long as this object.
        /// </summary>
        public IDictionary<string, object> Saved { get; private set; } = new Dictionary<string, object>();

        public Task<IDictionary<string, object>> DeserializePropertiesAsync() =>
            Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>(Saved));

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            Saved = new Dictionary<string, object>(properties);
            return Task.CompletedTask;
        }
    }

    /// <summary>Animation ticker: 16 ms frames on the virtual clock (so animations advance with AdvanceTime).</summary>
    sealed class HeadlessTicker : Ticker
    {
        readonly HeadlessMainThread _main;
        int _generation;
        public HeadlessTicker(HeadlessMainThread main) { _main = main; }

        /// <summary>
        /// Ticks come from a 16 ms timer on the headless main thread rather than display frames.
        /// Raising _generation stops the older timer at its next tick.
        /// </summary>
        protected override void EnableTimer()
        {
            int gen = ++_generation;
            _main.StartTimer(TimeSpan.FromMilliseconds(16), () =>
            {
                if (gen != _generation) return false;
                SendSignals(16);
                return gen == _generation;
            });
        }

        protected override void DisableTimer() => _generation++;
    }
}
