using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace KiltaMobiili.CustomControls
{
    /// <summary>
    /// A WebView whose requests carry CustomHeader (the access token) and open PageRequest. The
    /// platform renderer calls LoginUpdate when the web page asks for a renewed sign-in.
    /// </summary>
    public class HybridWebView : WebView
    {
        public static readonly BindableProperty CustomHeaderProperty = BindableProperty.Create(
            nameof(CustomHeader), typeof(string), typeof(HybridWebView), null);

        public static readonly BindableProperty PageRequestProperty = BindableProperty.Create(
            nameof(PageRequest), typeof(string), typeof(HybridWebView), null);

        public string CustomHeader
        {
            get { return (string)GetValue(CustomHeaderProperty); }
            set { SetValue(CustomHeaderProperty, value); }
        }

        public string PageRequest
        {
            get { return (string)GetValue(PageRequestProperty); }
            set { SetValue(PageRequestProperty, value); }
        }

        public Func<Task> LoginUpdate { get; private set; }

        public void RegisterLoginUpdate(Func<Task> loginUpdate)
        {
            LoginUpdate = loginUpdate;
        }
    }
}
