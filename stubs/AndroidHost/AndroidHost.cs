// Stand-in for Android itself: does Android's part in starting an app and no more. It gives the app
// its own data folder, creates the app's launcher activity ([Activity(MainLauncher = true)]), calls
// its life cycle, lets the app's main thread run until it is idle, prints the page on screen and any
// popup over it, and exits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace AndroidHost
{
    public static class AndroidDevice
    {
        /// <summary>The installed apps: name and the assembly of its Android head.</summary>
        public static readonly Dictionary<string, Assembly> Apps = new Dictionary<string, Assembly>
        {
            ["sudoku"] = typeof(RALTABEX.PuzzleSudoku.Droid.MainActivity).Assembly,
            ["wordsearch"] = typeof(RALTABEX.Xamarin.WordSearch.Droid.MainActivity).Assembly,
        };

        /// <summary>Creates the app's launcher activity and runs it through OnCreate, OnStart and OnResume.</summary>
        public static Activity Launch(string app)
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ESSENTIALS_DATA_DIR")))
                Environment.SetEnvironmentVariable("ESSENTIALS_DATA_DIR",
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RALTABEX", app));
            while (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync();
            var launcher = Apps[app].GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(launcher);
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            HeadlessPlatform.Current.RunPending();
            return activity;
        }

        /// <summary>The page on screen, its texts, and the popups over it.</summary>
        public static string Describe()
        {
            var platform = HeadlessPlatform.Current;
            var lines = new List<string> { Describe(platform.VisiblePage) };
            lines.AddRange(PopupNavigation.Instance.PopupStack.Select(p => "popup: " + Describe(p)));
            return string.Join(Environment.NewLine, lines);
        }

        static string Describe(Page page)
        {
            var texts = page.Descendants().OfType<VisualElement>()
                .Where(IsShown)
                .Select(e => e is Label l ? l.Text ?? l.FormattedText?.ToString() : (e as Button)?.Text ?? NativeView(e))
                .Where(t => !string.IsNullOrWhiteSpace(t));
            return $"{page.GetType().FullName} ({page.BindingContext?.GetType().Name}): " + string.Join(" | ", texts);
        }

        /// <summary>A shown native view that a head's renderer put under the element, such as an ad banner.</summary>
        static string NativeView(VisualElement e) =>
            Platform.GetRenderer(e)?.View is Android.Views.View v && v.Visibility == Android.Views.ViewStates.Visible ? v.ToString() : null;

        static bool IsShown(Element e)
        {
            for (; e != null; e = e.Parent)
                if (e is VisualElement v && !v.IsVisible)
                    return false;
            return true;
        }

        public static int Main(string[] args)
        {
            var app = args.FirstOrDefault() ?? "";
            if (!Apps.ContainsKey(app))
            {
                Console.Error.WriteLine("usage: AndroidHost " + string.Join("|", Apps.Keys));
                return 2;
            }
            Launch(app);
            HeadlessPlatform.Current.RunUntil(() => false, TimeSpan.FromSeconds(1));
            Console.WriteLine(Describe());
            return 0;
        }
    }
}
