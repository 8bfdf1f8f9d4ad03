// Stands in for Android.Views, Android.Widget, Android.Graphics, Android.Webkit and Java.Util of
// Xamarin.Android, and Google.Android.Material's Snackbar: the native views that renderers create, toasts
// (shown on the phone's screen as "toast: <text>"), a web view that reports each page it loads to its
// client, and the phone's locale.
using Android.Content;
using Android.Content.Res;
using Android.Graphics;

namespace Android.Views
{
    public class View
    {
        public View(Context context) => Context = context;

        public Context Context { get; }

        public void SetBackgroundColor(Color color) { }
    }
}

namespace Android.Widget
{
    public class TextView : Android.Views.View
    {
        public TextView(Context context) : base(context) { }

        public Typeface Typeface { get; set; }

        public void SetTextColor(Color color) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast
    {
        string text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };

        public void Show() => Phone.Screen.Note("toast: " + text);
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(byte r, byte g, byte b, byte a) { }
    }

    public class Bitmap { }

    public class Typeface
    {
        // Like Android, fails on a font that is not among the app's assets.
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            mgr.Open(path);
            return new Typeface();
        }
    }
}

namespace Android.Webkit
{
    public class WebViewClient
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    // Loads nothing over the network: a page load is the client's start and finish callbacks, run on the
    // main thread after the call, as a loaded page would give them.
    public class WebView : Android.Views.View
    {
        WebViewClient client = new WebViewClient();
        bool stopped;

        public WebView(Context context) : base(context) { }

        public void SetWebViewClient(WebViewClient client) => this.client = client;

        public void StopLoading() => stopped = true;

        public void LoadUrl(string url) => Load(url);

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Load(baseUrl ?? "about:blank");

        void Load(string url)
        {
            Phone.MainThread.Post(() =>
            {
                stopped = false;
                client.OnPageStarted(this, url, null);
                if (!stopped)
                    client.OnPageFinished(this, url);
            });
        }
    }

    public interface IValueCallback
    {
        void OnReceiveValue(object value);
    }

    // No page is fetched by the web view here, so it keeps no cookies: there is nothing to remove.
    public class CookieManager
    {
        public static CookieManager Instance { get; } = new CookieManager();

        public void RemoveAllCookies(IValueCallback callback) => callback?.OnReceiveValue(false);
    }
}

namespace Java.Util
{
    // The phone's language is the process's culture (LANG), whatever culture the app sets for itself.
    public class Locale
    {
        public static Locale Default { get; } = new Locale(System.Globalization.CultureInfo.InstalledUICulture);

        Locale(System.Globalization.CultureInfo culture)
        {
            Language = culture.Name == "" ? "" : culture.TwoLetterISOLanguageName;
            Country = culture.IsNeutralCulture || culture.Name == "" ? "" : new System.Globalization.RegionInfo(culture.Name).TwoLetterISORegionName;
        }

        public string Language { get; }
        public string Country { get; }
    }
}

namespace Google.Android.Material.Snackbar
{
    // Stands in for Google.Android.Material's Snackbar: shown on the phone's screen as "snackbar: <text>".
    public class Snackbar
    {
        public const int LengthShort = -1;

        string text;

        public static Snackbar Make(global::Android.Views.View view, string text, int duration) => new Snackbar { text = text };

        public void Show() => Phone.Screen.Note("snackbar: " + text);
    }
}
