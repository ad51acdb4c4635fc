// Stand-in for Xamarin.Forms.Platform.Android, which needs a device: Forms.Init and
// FormsAppCompatActivity play the platform renderer's part headless. They install
// Device.PlatformServices and the other hooks, mark elements as rendered, create the renderers that
// a head registers (Renderers.cs), lay pages out at the stand-in screen's size, send
// Appearing/Disappearing on start, push, pop and modal push/pop, keep DisplayAlert waiting for the
// user's answer (Alerts), and run a main-thread queue that the host and tests pump (RunPending,
// AdvanceTime, RunUntil).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>
        /// The bundle is ignored. Init only builds the headless platform and registers the
        /// renderers named by ExportRenderer attributes. LoadApplication reads
        /// HeadlessPlatform.Current, so it needs this to have run first.
        /// </summary>
        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            Platform.Android.HeadlessPlatform.Init(activity);
            Internals.Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public static int ToolbarResource { get; set; }

        /// <summary>
        /// Nothing becomes the activity's content here; on a device the platform builds the native
        /// views of MainPage inside the activity.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            HeadlessPlatform.Current.LoadApplication(application);
        }
    }

    public sealed class HeadlessPlatform
    {
        readonly HeadlessDeviceInfo _deviceInfo;
        readonly global::Android.Content.Context _context;
        readonly HashSet<Page> _hookedContainers = new HashSet<Page>();

        public static HeadlessPlatform Current { get; private set; }

        public HeadlessMainThread MainThread { get; }
        public Application App { get; private set; }
        /// <summary>
        /// Starts at 411 by 731 and changes only through SetScreenSize; on a device it follows the
        /// real window.
        /// </summary>
        public Size ScreenSize { get; private set; } = new Size(411, 731);
        /// <summary>
        /// Fixed at Light; on a device the requested theme follows the system's dark-mode setting.
        /// </summary>
        public OSAppTheme Theme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;
        public InMemoryPropertiesStore Properties { get; } = new InMemoryPropertiesStore();
        /// <summary>Alerts shown; the user answers one with SetResult.</summary>
        public List<AlertArguments> Alerts { get; } = new List<AlertArguments>();

        public static HeadlessPlatform Init(global::Android.Content.Context context) => Current = new HeadlessPlatform(context);

        HeadlessPlatform(global::Android.Content.Context context)
        {
            _context = context;
            MainThread = new HeadlessMainThread();
            SynchronizationContext.SetSynchronizationContext(MainThread);

            Device.PlatformServices = new HeadlessPlatformServices(this);
            Device.Info = _deviceInfo = new HeadlessDeviceInfo(ScreenSize, 2.625);
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            Device.SetFlags(new List<string>());
            Ticker.SetDefault(null);
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new HeadlessResourcesProvider());
            DependencyService.RegisterSingleton<IDeserializer>(Properties);

            // An earlier app of this process must not receive this one's messages.
            typeof(MessagingCenter).GetMethod("ClearSubscribers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)?.Invoke(null, null);
            MessagingCenter.Subscribe<Page, AlertArguments>(this, "Xamarin.SendAlert", (p, a) => Alerts.Add(a));
        }

        public void LoadApplication(Application app)
        {
            App = app ?? throw new ArgumentNullException(nameof(app));
            app.DescendantAdded += (s, e) => OnElementAdded(e.Element);
            app.PropertyChanging += OnAppPropertyChanging;
            app.PropertyChanged += OnAppPropertyChanged;
            app.ModalPushed += OnModalPushed;
            app.ModalPopped += OnModalPopped;
            if (app.MainPage != null) Attach(app.MainPage);
            app.SendStart();
            if (app.MainPage != null) Show(app.MainPage);
            MainThread.RunPending();
        }

        public Page TopPage
        {
            get
            {
                var modals = App?.NavigationProxy.ModalStack;
                return modals != null && modals.Count > 0 ? modals[modals.Count - 1] : App?.MainPage;
            }
        }

        /// <summary>The page the user sees (the current page of a NavigationPage).</summary>
        public Page VisiblePage
        {
            get
            {
                Page p = TopPage;
                while (p is IPageContainer<Page> c && c.CurrentPage != null) p = c.CurrentPage;
                return p;
            }
        }

        public int RunPending() => MainThread.RunPending();
        public void AdvanceTime(TimeSpan by) => MainThread.AdvanceTime(by);
        public bool RunUntil(Func<bool> condition, TimeSpan? timeout = null) => MainThread.RunUntil(condition, timeout ?? TimeSpan.FromSeconds(5));

        /// <summary>Turns or resizes the screen: the pages are laid out anew and SizeChanged fires.</summary>
        public void SetScreenSize(Size size)
        {
            ScreenSize = size;
            _deviceInfo.SetScreen(size);
            if (App != null)
            {
                var bounds = new Rectangle(Point.Zero, size);
                App.MainPage?.Layout(bounds);
                foreach (var modal in App.NavigationProxy.ModalStack) modal.Layout(bounds);
            }
            MainThread.RunPending();
        }

        /// <summary>What a finger does: a Button is clicked; another view's TapGestureRecognizers fire. A disabled view takes no tap.</summary>
        public void Tap(View view)
        {
            if (!view.IsEnabled) return;
            if (view is IButtonController button) { button.SendPressed(); button.SendReleased(); button.SendClicked(); }
            else foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>()) tap.SendTapped(view);
            MainThread.RunPending();
        }

        /// <summary>
        /// A CollectionView's item views come from its native renderer: this creates one per item from
        /// ItemTemplate, as logical children of the CollectionView.
        /// </summary>
        public IReadOnlyList<View> RealizeItems(ItemsView itemsView)
        {
            foreach (var old in itemsView.LogicalChildren.OfType<View>().Where(v => v.StyleId == RealizedItemId).ToList())
                itemsView.RemoveLogicalChild(old);
            var views = new List<View>();
            if (itemsView.ItemsSource == null || itemsView.ItemTemplate == null) return views;
            // Every item gets a view at once, whereas the native RecyclerView creates views only
            // for items in sight. Each view is laid out at origin (0,0), at the full screen width
            // and at the height it measures at that width.
            foreach (var item in itemsView.ItemsSource)
            {
                var template = itemsView.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, itemsView) : itemsView.ItemTemplate;
                var view = (View)template.CreateContent();
                view.StyleId = RealizedItemId;
                view.BindingContext = item;
                itemsView.AddLogicalChild(view);
                view.Layout(new Rectangle(0, 0, ScreenSize.Width, view.Measure(ScreenSize.Width, double.PositiveInfinity).Request.Height));
                views.Add(view);
            }
            return views;
        }

        const string RealizedItemId = "headless-item";

        void Attach(Element root)
        {
            OnElementAdded(root);
            foreach (var e in root.Descendants()) OnElementAdded(e);
        }

        void OnElementAdded(Element e)
        {
            if (e is VisualElement ve)
            {
                ve.IsPlatformEnabled = true;
                if (Platform.GetRenderer(ve) == null && Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(ve, _context) is IVisualElementRenderer renderer)
                {
                    Platform.SetRenderer(ve, renderer);
                    renderer.SetElement(ve);
                }
            }
            if (e is Page page && page is IPageContainer<Page> && _hookedContainers.Add(page))
            {
                page.PropertyChanging += OnContainerPropertyChanging;
                page.PropertyChanged += OnContainerPropertyChanged;
                if (page is NavigationPage nav) nav.PopRequested += OnPopRequested;
            }
        }

        bool IsShown(Page page)
        {
            var top = TopPage;
            for (Element e = page; e != null; e = e.Parent)
            {
                if (e == top) return true;
                if (e.Parent is IPageContainer<Page> c && c.CurrentPage != e) return false;
            }
            return false;
        }

        void OnPopRequested(object sender, NavigationRequestedEventArgs e)
        {
            if (IsShown((Page)sender)) e.Page.SendDisappearing();
        }

        void OnContainerPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName == "CurrentPage" && IsShown((Page)sender))
                ((IPageContainer<Page>)sender).CurrentPage?.SendDisappearing();
        }

        void OnContainerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "CurrentPage") return;
            var container = (Page)sender;
            if (IsShown(container))
                ((IPageContainer<Page>)container).CurrentPage?.SendAppearing();
            container.ForceLayout();
        }

        void OnAppPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage) && TopPage == App.MainPage)
                App.MainPage?.SendDisappearing();
        }

        void OnAppPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Application.MainPage) || App.MainPage == null) return;
            Attach(App.MainPage);
            if (TopPage == App.MainPage) Show(App.MainPage);
        }

        void OnModalPushed(object sender, ModalPushedEventArgs e)
        {
            Attach(e.Modal);
            var modals = App.NavigationProxy.ModalStack;
            var below = modals.Count > 1 ? modals[modals.Count - 2] : App.MainPage;
            below?.SendDisappearing();
            Show(e.Modal);
        }

        void OnModalPopped(object sender, ModalPoppedEventArgs e)
        {
            e.Modal.SendDisappearing();
            TopPage?.SendAppearing();
        }

        void Show(Page page)
        {
            page.SendAppearing();
            page.Layout(new Rectangle(Point.Zero, ScreenSize));
        }
    }
}
