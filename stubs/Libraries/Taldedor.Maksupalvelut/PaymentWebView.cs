// Stands in for the maker's payment library (Taldedor.Maksupalvelut): the web view of a payment page,
// told by the Android renderer each address the page starts and finishes loading. No payment service
// is reached from here, so no address confirms a payment: a payment made through it stays unpaid.
using Xamarin.Forms;

namespace Taldedor.Maksupalvelut
{
    public class PaymentWebView : WebView
    {
        public void OnNavigating(string url) { }

        public void OnNavigated(string url) { }
    }
}
