// Stands in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init, which gives
// Xamarin.Forms this phone's services (main thread, timers, sizes, the app's assemblies), its screen and
// system resources, and registers the renderers exported with [assembly: ExportRenderer] and the
// [assembly: Dependency] classes of the app's assemblies.
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }

    public static class Forms
    {
        public static Context Context { get; private set; }
        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.SetIdiom(TargetIdiom.Phone);
            Device.PlatformServices = new Platform.Android.AndroidPlatformServices();
            Device.Info = new Platform.Android.AndroidDeviceInfo(activity.Resources.DisplayMetrics);
            ExpressionSearch.Default = new Platform.Android.AndroidExpressionSearch();
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.AndroidSystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    class AndroidPlatformServices : IPlatformServices
    {
        static Assembly[] assemblies;

        public bool IsInvokeRequired => !Phone.MainThread.IsCurrent;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => Phone.MainThread.Post(action);

        public void StartTimer(TimeSpan interval, Func<bool> callback) => Phone.MainThread.StartTimer(interval, callback);

        public Ticker CreateTicker() => new AndroidTicker();

        // The app's assemblies: those in the app's directory, as the package holds them.
        public Assembly[] GetAssemblies() => assemblies ??= Directory.GetFiles(AppContext.BaseDirectory, "*.dll").Select(Load).Where(a => a != null).ToArray();

        static Assembly Load(string path)
        {
            try { return Assembly.Load(AssemblyName.GetAssemblyName(path)); }
            catch (BadImageFormatException) { return null; }
        }

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 14,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            _ => targetElementType == typeof(Entry) || targetElementType == typeof(Editor) ? 18 : 14
        };

        public Color GetNamedColor(string name) => Color.Default;

        // The text screen shows no images, so none is fetched.
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(null);

        // Images are not drawn on this phone's text screen, so none is cached.
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => Phone.Screen.Note("intent: " + global::Android.Content.Intent.ActionView + " " + uri.AbsoluteUri);

        public void QuitApplication() => Phone.Screen.Quit();

        // Nothing is measured natively on a text screen.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
    }

    // Finds the objects of a type that an expression reads from its closure (the views that a
    // RelativeLayout constraint made with Constraint.FromExpression depends on).
    class AndroidExpressionSearch : ExpressionVisitor, IExpressionSearch
    {
        List<object> found;
        Type type;

        public List<T> FindObjects<T>(Expression expression) where T : class
        {
            found = new List<object>();
            type = typeof(T);
            Visit(expression);
            return found.Cast<T>().ToList();
        }

        protected override Expression VisitMember(MemberExpression node)
        {
            if (node.Expression is ConstantExpression closure && node.Member is FieldInfo field &&
                field.GetValue(closure.Value) is object value && type.IsInstanceOfType(value) && !found.Contains(value))
                found.Add(value);
            return base.VisitMember(node);
        }
    }

    // Animation frames, every 16 ms on the main thread while an animation runs.
    class AndroidTicker : Ticker
    {
        Timer timer;

        // When the running animations started (0: none runs).
        internal static long Since;

        protected override void EnableTimer()
        {
            Since = Environment.TickCount64;
            timer = new Timer(_ => Phone.MainThread.Post(() => SendSignals(), false), null, 0, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
            Since = 0;
            Phone.MainThread.Touch();
        }
    }

    class AndroidDeviceInfo : DeviceInfo
    {
        public AndroidDeviceInfo(global::Android.Util.DisplayMetrics metrics)
        {
            PixelScreenSize = new Size(metrics.WidthPixels, metrics.HeightPixels);
            ScalingFactor = metrics.Density;
            ScaledScreenSize = new Size(metrics.WidthPixels / ScalingFactor, metrics.HeightPixels / ScalingFactor);
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize { get; }
        public override Size ScaledScreenSize { get; }
        public override double ScalingFactor { get; }
    }

    // The system resources under the app's own: the app uses none of the system text styles
    // (Device.Styles), so the dictionary is empty.
    class AndroidSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
