using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using KiltaMobiili.BLL;
using KiltaMobiili.Settings;
using Newtonsoft.Json.Linq;

namespace KiltaMobiili.WebApi
{
    /// <summary>
    /// Sign-in with a code sent to the member's phone. The access token is kept in memory; the
    /// refresh token in PersistentSettings.RefreshToken, so a restarted app can resume the session.
    /// </summary>
    public class OAuthManager
    {
        private static OAuthManager instance;

        private string webApiUrl;

        /// <summary>
        /// Called once with the web API address at start; later calls without it return the same
        /// instance.
        /// </summary>
        public static OAuthManager Instance(string webApiUrl = null, string clientId = null)
        {
            instance = instance ?? new OAuthManager();
            instance.webApiUrl = webApiUrl ?? instance.webApiUrl;
            return instance;
        }

        public bool IsInitialized => webApiUrl != null;

        public AuthenticationToken AuthenticationToken { get; private set; }

        /// <summary>
        /// Null when no session has been started on this device.
        /// </summary>
        public AuthenticationToken RefreshToken => string.IsNullOrEmpty(PersistentSettings.RefreshToken) ? null : new AuthenticationToken(PersistentSettings.RefreshToken, TokenType.OAuthRefreshToken, 0);

        /// <summary>
        /// Asks the service to send a sign-in code to the member's phone; OK when it was sent.
        /// </summary>
        public async Task<HttpStatusCode> RegisterWithDetails(Kirjautumistiedot kirjautumistiedot)
        {
            try
            {
                return (await WebRepositoryBase.Pyynto(HttpMethod.Post, webApiUrl, "oauth/register", kirjautumistiedot, null)).StatusCode;
            }
            catch (Exception)
            {
                return HttpStatusCode.ServiceUnavailable;
            }
        }

        /// <summary>
        /// Trades the phone number and the code for an access and a refresh token.
        /// </summary>
        public Task<HttpStatusCode> LoginWithCredentials(string puhelinnumero, string koodi)
        {
            return HaeTokenit("password", new KeyValuePair<string, string>("username", puhelinnumero), new KeyValuePair<string, string>("password", koodi));
        }

        /// <summary>
        /// Revokes the tokens at the service, unless only the device is to forget them, and forgets
        /// both.
        /// </summary>
        public async Task Logout(bool vainPaikallisesti)
        {
            if (!vainPaikallisesti && RefreshToken != null)
            {
                try
                {
                    var lomake = new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("token", RefreshToken.Data) });
                    await WebRepositoryBase.Pyynto(HttpMethod.Post, webApiUrl, "oauth/revoke", lomake, AuthenticationToken?.Data);
                }
                catch (Exception)
                {
                }
            }
            AuthenticationToken = null;
            PersistentSettings.RefreshToken = null;
        }

        /// <summary>
        /// The access token; after a restart it is first renewed with the stored refresh token.
        /// </summary>
        internal async Task<AuthenticationToken> Token()
        {
            if (AuthenticationToken == null && RefreshToken != null)
            {
                await Uudista(null);
            }
            return AuthenticationToken;
        }

        /// <summary>
        /// Called when the service refused the token used: true when a newer access token is at
        /// hand, renewing it with the refresh token unless it was renewed since.
        /// </summary>
        internal async Task<bool> Uudista(AuthenticationToken kaytetty)
        {
            if (AuthenticationToken != null && AuthenticationToken.Data != kaytetty?.Data)
            {
                return true;
            }
            return RefreshToken != null && await HaeTokenit("refresh_token", new KeyValuePair<string, string>("refresh_token", RefreshToken.Data)) == HttpStatusCode.OK;
        }

        private async Task<HttpStatusCode> HaeTokenit(string grantType, params KeyValuePair<string, string>[] tiedot)
        {
            var kentat = new List<KeyValuePair<string, string>>(tiedot) { new KeyValuePair<string, string>("grant_type", grantType) };
            try
            {
                HttpResponseMessage vastaus = await WebRepositoryBase.Pyynto(HttpMethod.Post, webApiUrl, "oauth/token", new FormUrlEncodedContent(kentat), null);
                if (vastaus.IsSuccessStatusCode)
                {
                    JObject tokenit = JObject.Parse(await vastaus.Content.ReadAsStringAsync());
                    AuthenticationToken = new AuthenticationToken((string)tokenit["access_token"], TokenType.OAuth, 0);
                    PersistentSettings.RefreshToken = (string)tokenit["refresh_token"] ?? PersistentSettings.RefreshToken;
                }
                else if (grantType == "refresh_token" && vastaus.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // A refused refresh token is dead: forget the session so that the member signs in again.
                    AuthenticationToken = null;
                    PersistentSettings.RefreshToken = null;
                }
                return vastaus.StatusCode;
            }
            catch (Exception)
            {
                return HttpStatusCode.ServiceUnavailable;
            }
        }
    }

    /// <summary>
    /// Sign-in with a user name and password, and the checks and registration around it.
    /// </summary>
    public class LoginManager : WebRepositoryBase
    {
        public LoginManager(string webApiUrl) : base(webApiUrl, null) { }

        /// <summary>
        /// At sign-in the service answers 403 for a membership that has ended, which the login
        /// pages call Expired; any other failure is a failed sign-in.
        /// </summary>
        public async Task<ApiResult<Taho>> Login(string username, string password, bool oAuthLoginInUse, string grantType)
        {
            ApiResult<Taho> tulos = await Post<Taho>("login", new { username, password, oAuthLoginInUse, grantType });
            tulos.StatusCode = tulos.HttpStatusCode == HttpStatusCode.Forbidden ? ApiResultStatusCode.Expired : tulos.StatusOk ? ApiResultStatusCode.Ok : ApiResultStatusCode.WebApiError;
            return tulos;
        }

        public Task<ApiResult<Taho>> OnkoKirjautuminenVoimassa(int tahoId, string authToken) => Laheta<Taho>(HttpMethod.Get, "login/voimassa" + Kysely(new { tahoId }), null, new AuthenticationToken(authToken, TokenType.Kayttajanimi, 0));

        public async Task<bool> RegisterUser(string jasennumero, string email, string puhelin, string postinumero) => (await Post<object>("login/register", new { jasennumero, email, puhelin, postinumero })).StatusOk;

        public async Task<bool> OnkoKayttajaRekisterissa(string jasennumero, string email, string puhelin, string hetunLoppu) => (await Get<bool>("login/registered", new { jasennumero, email, puhelin, hetunLoppu })).Result;
    }
}
