/*
 * Forwards each page start and finish URL to the PaymentWebView held by the renderer, after the
 * Forms client has done its own handling.
 */
using Android.Graphics;
using Android.Webkit;
using WebView = Android.Webkit.WebView;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Taldedor.Maksupalvelut;
using KiltaMobiili.Droid.ExportRenderers;

namespace KiltaMobiili.Droid.ExportRenderers
{
    internal class WebClient : FormsWebViewClient
    {
        PaymentWebViewRenderer _renderer;

        public WebClient(PaymentWebViewRenderer renderer) : base(renderer)
        {
            // A null renderer is rejected here instead of failing later at the first page event.
            _renderer = renderer ?? throw new System.ArgumentNullException("renderer");
        }
        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            // The element is read when the event fires, so it is the one the renderer holds at
            // that moment.
            _renderer.paymentWebViewObject.OnNavigated(url);
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            _renderer.paymentWebViewObject.OnNavigating(url);
        }
    }
}
