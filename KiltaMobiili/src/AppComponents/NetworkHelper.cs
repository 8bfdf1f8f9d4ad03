/*
 * Asks the platform's INetworkInfo service, resolved once at construction through the dependency
 * service, whether a network connection is available.
 */
using Xamarin.Forms;

namespace KiltaMobiili.AppComponents
{
    public class NetworkHelper
    {
        private readonly INetworkInfo _networkInfo;

        public NetworkHelper()
        {
            _networkInfo = DependencyService.Get<INetworkInfo>();
        }

        public bool IsConnectionAvailable()
        {
            return _networkInfo.IsConnectionAvailable();
        }
    }
}
