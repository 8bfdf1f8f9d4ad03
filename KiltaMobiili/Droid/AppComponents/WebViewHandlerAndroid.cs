using Android.Webkit;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Droid.AppComponents;
using Xamarin.Forms;

[assembly: Dependency(typeof(WebViewHandlerAndroid))]
namespace KiltaMobiili.Droid.AppComponents
{
    /// <summary>
    /// Clears what the app's web views keep between pages: their cookies, and so their sessions.
    /// </summary>
    public class WebViewHandlerAndroid : IWebViewHandler
    {
        public void ClearWebView()
        {
            CookieManager.Instance.RemoveAllCookies(null);
        }
    }
}
