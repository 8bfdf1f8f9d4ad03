/*
 * Runs the app-side steps after authentication: optional analytics user id, the shared
 * DataManager, user settings, optional app resources, a hook for subclasses, push token
 * registration and navigation. The authentication manager must already hold user data and a token,
 * since both are read without checks. Navigation ends on the front page, or on messages with the
 * front page beneath after a push-notification launch.
 */
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.Settings;
using KiltaMobiili.WebApi;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace KiltaMobiili.AppComponents
{
    public class LoginHelper
    {
        private readonly AsetuksetBase _asetukset;
        protected readonly KiltaAuthenticationManager kiltaAuthenticationManager;

        public LoginHelper(AsetuksetBase asetukset, KiltaAuthenticationManager kiltaAuthenticationManager)
        {
            this._asetukset = asetukset;
            this.kiltaAuthenticationManager = kiltaAuthenticationManager;
        }

        public async Task DoLogin()
        {
            // The member id is linked to analytics only when analytics is enabled and the user has
            // consented to the linking.
            if (await Microsoft.AppCenter.Analytics.Analytics.IsEnabledAsync() == true
                && PersistentSettings.AppCenterAnalyticsLinkingConsent == true)
            {
                AppCenter.SetUserId(kiltaAuthenticationManager.UserData.TahoId.ToString());
            }
            // Must come before LoadAppResources, which writes into this instance; the data
            // lifetime is one hour.
            DataManager.Instance = new DataManager(_asetukset.WebApiUrl, kiltaAuthenticationManager.AuthenticationToken, kiltaAuthenticationManager.UserData.TahoId, new System.TimeSpan(1, 0, 0));
            UserSettings.KayttajanAsetukset = new UserSettings();

            if (_asetukset.LadataanSovelluksenResurssitVerkosta)
            {
                await LoadAppResources();
            }

            // The subclass hook runs after resources load and before the user settings are filled.
            await OnLogin();

            await UserSettings.KayttajanAsetukset.TaytaAsetukset();

            // The server is told the device token only when push messages are enabled and a token
            // has been stored.
            if (_asetukset.PushviestitKaytossa && PersistentSettings.DeviceToken != string.Empty)
            {
                await UpdateDevicePushToken(PersistentSettings.DeviceToken);
            }

            // Lisätty KiltaMobiili: push-viesti. Avaa push-viesti, jos käyttäjä on kirjautuessa napauttanut push-viestiä.
            if (App.LaunchedFromPushNotification)
            {
                // The flag is reset first so a later login does not reopen messages.
                App.LaunchedFromPushNotification = false;
                Page messagePage = _asetukset.PageManager.GetMessagesPage();
                Page frontPage = _asetukset.PageManager.GetFrontPage();
                await Application.Current.MainPage.Navigation.PushAsync(messagePage);
                // Inserted beneath the messages page, so going back from messages leads to the
                // front page.
                Application.Current.MainPage.Navigation.InsertPageBefore(frontPage, messagePage);
            }
            else
            {
                await Application.Current.MainPage.Navigation.PushAsync(_asetukset.PageManager.GetFrontPage());
            }
        }

        private async Task LoadAppResources()
        {
            ApiResult<System.Collections.Generic.IEnumerable<BLL.AppResource>> apiResult = await new AppResourceWebRepository(_asetukset.WebApiUrl, kiltaAuthenticationManager.AuthenticationToken).GetAll();

            // On failure AppResources keeps its previous value; ToDictionary throws if two
            // resources share a key.
            if (apiResult.StatusOk == true)
            {
                DataManager.Instance.AppResources = apiResult.Result.ToDictionary(x => x.Key, y => y.Value);
            }
        }
        // Lisätty KiltaMobiili: Mahdollistaa toisintamisen niissa tapauksissa, joissa kirjautuminen ja muut tarpeelliset
        // alustukset ovat toisenlaisia kuin aikaisemmin.
        protected virtual async Task OnLogin()
        {
        }

        public static async Task UpdateDevicePushToken(string token)
        {
            // Does nothing when no user is signed in; the current platform is sent along with the
            // token.
            if (KiltaAppContext.Current.KiltaAuthenticationManager.UserIsAuthenticated == true)
            {
                AsetuksetBase asetukset = AsetuksetBase.HaeAsetukset();
                await new TahoWebRepository(asetukset.WebApiUrl, KiltaAppContext.Current.KiltaAuthenticationManager.AuthenticationToken).UpdatePushToken(token, KiltaAppContext.Current.KiltaAuthenticationManager.UserData.TahoId, UiUtils.GetCurrentPlatform());
            }
        }
    }
}
