using System.Collections.Generic;
using System.Linq;
using System.Net;
using KiltaMobiili.BasePages;
using Taldedor.Maksupalvelut;
using Xamarin.Forms;

namespace KiltaMobiili.Views
{
    /// <summary>
    /// The payment provider's page in a payment web view: opened by address (Checkout, Paytrail
    /// "href"), posted to with the payment parameters (Paytrail), or shown from the HTML the service
    /// returned (Nordea Connect).
    /// </summary>
    public class PaymentWebViewPage : BaseContentPage
    {
        public PaymentWebViewPage(string title, string url)
            : this(title, new UrlWebViewSource { Url = url })
        {
        }

        public PaymentWebViewPage(string title, string url, string content)
            : this(title, new HtmlWebViewSource { Html = content, BaseUrl = url })
        {
        }

        /// <summary>
        /// A web view cannot post, so it gets a form of hidden fields that submits itself to url.
        /// </summary>
        public PaymentWebViewPage(string title, string url, Dictionary<string, string> postParams)
            : this(title, url, "<html><body onload=\"document.forms[0].submit()\"><form method=\"post\" action=\"" + WebUtility.HtmlEncode(url) + "\">"
                  + string.Concat(postParams.Select(x => "<input type=\"hidden\" name=\"" + WebUtility.HtmlEncode(x.Key) + "\" value=\"" + WebUtility.HtmlEncode(x.Value) + "\"/>"))
                  + "</form></body></html>")
        {
        }

        private PaymentWebViewPage(string title, WebViewSource source)
        {
            Title = title;
            Content = new PaymentWebView
            {
                Source = source,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
        }
    }
}
