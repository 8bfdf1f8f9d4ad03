/*
 * Process-wide context that builds the settings, the authentication manager and the network helper
 * on first access and then returns the same objects. The authentication manager comes from its own
 * singleton using the settings' web API address, so reading it also loads the settings.
 */
using KiltaMobiili.Asetukset;

namespace KiltaMobiili.AppComponents
{
    public class KiltaAppContext
    {
        private AsetuksetBase _asetukset;
        public AsetuksetBase Asetukset
        {
            get
            {
                return _asetukset ?? (_asetukset = AsetuksetBase.HaeAsetukset());
            }
        }

        private KiltaAuthenticationManager _kiltaAuthenticationManager;
        public KiltaAuthenticationManager KiltaAuthenticationManager
        {
            get
            {
                // GetInstance ignores the URL when an instance already exists, so the first
                // creator decides the address.
                return _kiltaAuthenticationManager ?? (_kiltaAuthenticationManager = KiltaAuthenticationManager.GetInstance(Asetukset.WebApiUrl));
            }
        }

        private NetworkHelper _networkHelper;
        public NetworkHelper NetworkHelper
        {
            get
            {
                return _networkHelper ?? (_networkHelper = new NetworkHelper());
            }
        }

        private static KiltaAppContext _current;
        public static KiltaAppContext Current
        {
            get
            {
                return _current ?? (_current = new KiltaAppContext());
            }
        }
    }
}
