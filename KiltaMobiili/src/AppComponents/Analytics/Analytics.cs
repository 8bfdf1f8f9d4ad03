/*
 * Keeps analytics state in one shared instance. The two consent flags read and write straight
 * through to PersistentSettings. The initialized flag lives only in this object and starts false.
 * CanTrack combines these flags with the app settings, and SendView checks CanTrack first.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using KiltaMobiili.Asetukset;
using KiltaMobiili.Settings;

namespace KiltaMobiili.AppComponents.Analytics
{
    public class Analytics
    {
        static Analytics instance;
        public bool isInitialized = false;

        public static Analytics Instance
        {
            get
            {
                // Created on the first read and reused after that.
                return instance ?? (instance = new Analytics());
            }
        }

        public bool IsInitialized
        {
            get
            {
                return isInitialized;
            }

            set
            {
                isInitialized = value;
            }
        }

        public bool ConsentAsked
        {
            get
            {
                return PersistentSettings.AnalyticsConsentAsked;
            }

            set
            {
                PersistentSettings.AnalyticsConsentAsked = value;
            }
        }

        public bool Consent
        {
            get
            {
                return PersistentSettings.AnalyticsConsent;
            }

            set
            {
                PersistentSettings.AnalyticsConsent = value;
            }
        }

        public bool CanTrack
        {
            get
            {
                // False unless the settings from HaeAsetukset turn the feature on, the stored
                // consent is true and IsInitialized has been set to true.
                return AsetuksetBase.HaeAsetukset().OnkoGoogleAnalyticsKaytossa && Consent && IsInitialized;
            }
        }

        public void SendView(string pageName)
        {
            if (!CanTrack)
            {
                return;
            }
        }

        public void Initialize()
        {
            // A null tracking ID makes Initialize return at once.
            if (AsetuksetBase.HaeAsetukset().GoogleAnalyticsTrackingID == null)
            {
                return;
            }
        }
    }
}
