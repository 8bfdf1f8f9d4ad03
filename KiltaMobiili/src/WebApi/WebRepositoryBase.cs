using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using KiltaMobiili.BLL;
using Newtonsoft.Json;

namespace KiltaMobiili.WebApi
{
    /// <summary>
    /// The values sent with every request as the headers "language", "platform" and "version".
    /// App sets them once at start.
    /// </summary>
    public static class NetworkRequestHeaderConstants
    {
        public static string language;
        public static string platform;
        public static string version;
    }

    /// <summary>
    /// The HTTP plumbing of the web repositories: one request to a path under the web API address,
    /// with the bearer token and the header constants, answered as an ApiResult. A repository made
    /// without a token uses OAuthManager's access token, and a 401 to an OAuth token renews it
    /// once with the refresh token and sends the request again.
    /// </summary>
    public abstract class WebRepositoryBase
    {
        private static readonly HttpClient http = new HttpClient();

        protected readonly string webApiUrl;
        protected readonly AuthenticationToken authToken;

        protected WebRepositoryBase(string webApiUrl, AuthenticationToken authToken)
        {
            this.webApiUrl = webApiUrl;
            this.authToken = authToken;
        }

        protected Task<ApiResult<T>> Get<T>(string polku, object kysely = null) => Laheta<T>(HttpMethod.Get, polku + Kysely(kysely));

        protected Task<ApiResult<T>> Post<T>(string polku, object data, object kysely = null) => Laheta<T>(HttpMethod.Post, polku + Kysely(kysely), data);

        /// <summary>
        /// 2xx is Ok, 401 Expired, 403 Forbidden and anything else, or no answer, WebApiError;
        /// HttpStatusCode keeps the server's status. A failed list call keeps ApiResult's empty list.
        /// </summary>
        protected async Task<ApiResult<T>> Laheta<T>(HttpMethod metodi, string polku, object data = null, AuthenticationToken token = null)
        {
            var tulos = new ApiResult<T>();
            try
            {
                HttpResponseMessage vastaus = await Vastaus(metodi, polku, data, token ?? authToken, CancellationToken.None);
                tulos.HttpStatusCode = vastaus.StatusCode;
                string json = await vastaus.Content.ReadAsStringAsync();
                T arvo = vastaus.IsSuccessStatusCode && json.Length > 0 ? JsonConvert.DeserializeObject<T>(json) : default(T);
                if (arvo != null)
                {
                    tulos.Result = arvo;
                }
                tulos.StatusCode = (int)vastaus.StatusCode / 100 == 2 ? ApiResultStatusCode.Ok
                    : vastaus.StatusCode == HttpStatusCode.Unauthorized ? ApiResultStatusCode.Expired
                    : vastaus.StatusCode == HttpStatusCode.Forbidden ? ApiResultStatusCode.Forbidden
                    : ApiResultStatusCode.WebApiError;
            }
            catch (Exception)
            {
                // No answer or an unreadable one: StatusCode stays WebApiError.
            }
            return tulos;
        }

        protected async Task<HttpResponseMessage> Vastaus(HttpMethod metodi, string polku, object data, AuthenticationToken token, CancellationToken peruutus)
        {
            bool oauth = string.IsNullOrEmpty(token?.Data) || token.Type == TokenType.OAuth;
            if (string.IsNullOrEmpty(token?.Data))
            {
                token = await OAuthManager.Instance().Token();
            }
            HttpResponseMessage vastaus = await Pyynto(metodi, webApiUrl, polku, data, token?.Data, peruutus);
            if (vastaus.StatusCode == HttpStatusCode.Unauthorized && oauth && await OAuthManager.Instance().Uudista(token))
            {
                vastaus = await Pyynto(metodi, webApiUrl, polku, data, OAuthManager.Instance().AuthenticationToken?.Data, peruutus);
            }
            return vastaus;
        }

        internal static Task<HttpResponseMessage> Pyynto(HttpMethod metodi, string osoite, string polku, object data, string token, CancellationToken peruutus = default(CancellationToken))
        {
            var pyynto = new HttpRequestMessage(metodi, osoite.TrimEnd('/') + "/" + polku);
            if (token != null)
            {
                pyynto.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            foreach (var otsake in new[] { ("language", NetworkRequestHeaderConstants.language), ("platform", NetworkRequestHeaderConstants.platform), ("version", NetworkRequestHeaderConstants.version) })
            {
                if (otsake.Item2 != null)
                {
                    pyynto.Headers.TryAddWithoutValidation(otsake.Item1, otsake.Item2);
                }
            }
            pyynto.Content = data as HttpContent ?? (data == null ? null : new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json"));
            return http.SendAsync(pyynto, peruutus);
        }

        /// <summary>
        /// The query string of an anonymous object, for example new { tahoId = 5, ids = new[] { 1, 3 } }
        /// gives "?tahoId=5&amp;ids=1,3". Null values are left out.
        /// </summary>
        protected static string Kysely(object kysely)
        {
            if (kysely == null)
            {
                return "";
            }
            var osat = kysely.GetType().GetProperties()
                .Select(p => new { p.Name, Arvo = p.GetValue(kysely) })
                .Where(p => p.Arvo != null)
                .Select(p => p.Name + "=" + Uri.EscapeDataString(
                    p.Arvo is DateTime aika ? aika.ToString("o", CultureInfo.InvariantCulture)
                    : p.Arvo is IEnumerable lista && !(p.Arvo is string) ? string.Join(",", lista.Cast<object>())
                    : Convert.ToString(p.Arvo, CultureInfo.InvariantCulture)));
            return "?" + string.Join("&", osat);
        }
    }
}
