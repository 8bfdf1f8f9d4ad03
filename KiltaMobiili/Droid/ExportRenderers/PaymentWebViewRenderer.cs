using Android.Content;
using KiltaMobiili.Droid.ExportRenderers;
using Taldedor.Maksupalvelut;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(PaymentWebView), typeof(PaymentWebViewRenderer))]
namespace KiltaMobiili.Droid.ExportRenderers
{
    /// <summary>
    /// Shows a payment page and passes each address the page starts and finishes to the payment web
    /// view, through WebClient.
    /// </summary>
    public class PaymentWebViewRenderer : WebViewRenderer
    {
        internal PaymentWebView paymentWebViewObject;

        public PaymentWebViewRenderer(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                paymentWebViewObject = (PaymentWebView)e.NewElement;
                Control.SetWebViewClient(new WebClient(this));
            }
        }
    }
}
