using Android.Content;
using Android.Net;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Droid.AppComponents;
using Xamarin.Forms;

[assembly: Dependency(typeof(NetworkInfoAndroid))]
namespace KiltaMobiili.Droid.AppComponents
{
    /// <summary>
    /// A connection is available when the phone has an active, connected network.
    /// </summary>
    public class NetworkInfoAndroid : INetworkInfo
    {
        public bool IsConnectionAvailable()
        {
            var connectivityManager = (ConnectivityManager)Android.App.Application.Context.GetSystemService(Context.ConnectivityService);
            return connectivityManager.ActiveNetworkInfo?.IsConnected == true;
        }
    }
}
