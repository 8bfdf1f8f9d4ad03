/*
 * Calls the app's web-API classes directly in the test process, without the phone, against the
 * service hosted by JasenpalveluFixture. OAuthManager.Instance is given the base address once per
 * test, and the calls after that use Instance() without one. Kirjaudu registers the member, takes
 * the code from the last message the service wrote and logs in. The fixture is shared by every
 * test in the class, and the short token lifetime lets one test watch a token expire.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using MembersApi;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace KiltaMobiili.Tests
{
    /// <summary>
    /// The member service stand-in on a free loopback port, with access tokens valid for 2 s, and the
    /// app's device data in a folder of its own, removed at the end.
    /// </summary>
    public sealed class JasenpalveluFixture : IAsyncLifetime
    {
        /// <summary>
        /// A unique folder per fixture, so parallel runs do not share device data.
        /// </summary>
        private readonly string kansio = Path.Combine(Path.GetTempPath(), "kilta-tests-" + Guid.NewGuid().ToString("N"));
        private WebApplication palvelu;
        public StringWriter Tekstiviestit { get; } = new StringWriter();
        public string WebApiUrl { get; private set; }

        public async Task InitializeAsync()
        {
            Directory.CreateDirectory(kansio);
            // Set for the whole test process before any app code runs, so the app's device data
            // goes into the fixture folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", kansio);
            // Port 0 lets the operating system pick a free port, and access tokens expire after 2
            // seconds.
            palvelu = Jasenpalvelu.Luo(new[] { "--urls", "http://127.0.0.1:0", "--AccessTokenSeconds", "2" }, Tekstiviestit);
            await palvelu.StartAsync();
            // The real address is only known after StartAsync, from Urls.
            WebApiUrl = palvelu.Urls.First() + "/api/";
        }

        public async Task DisposeAsync()
        {
            await palvelu.DisposeAsync();
            Directory.Delete(kansio, true);
        }
    }

    public class WebApiTests : IClassFixture<JasenpalveluFixture>
    {
        private readonly JasenpalveluFixture palvelu;

        public WebApiTests(JasenpalveluFixture palvelu)
        {
            this.palvelu = palvelu;
            // xUnit creates a new instance of this class for each test, so the manager is pointed
            // back at the service before every test, including after the redirect in the sign-out
            // test.
            OAuthManager.Instance(palvelu.WebApiUrl);
        }

        private async Task Kirjaudu()
        {
            var tiedot = new Kirjautumistiedot { Sukunimi = "Virtanen", Puhelinnumero = "0401234567" };
            Assert.Equal(HttpStatusCode.OK, await OAuthManager.Instance().RegisterWithDetails(tiedot));
            // The code is the last space-separated word of the last message line; TrimEnd drops
            // the final newline, which would otherwise leave an empty last line.
            string koodi = palvelu.Tekstiviestit.ToString().TrimEnd().Split('\n').Last().Split(' ').Last();
            Assert.Equal(HttpStatusCode.OK, await OAuthManager.Instance().LoginWithCredentials("0401234567", koodi));
        }

        [Fact]
        public async Task ExpiredAccessTokenIsRenewedWithRefreshToken()
        {
            await Kirjaudu();
            AuthenticationToken vanha = OAuthManager.Instance().AuthenticationToken;
            // 2.5 s is longer than the 2 s token lifetime, so the access token has expired before
            // the next call.
            await Task.Delay(2500);

            // The repository is given no token; the request succeeds only if the expired access
            // token is renewed with the refresh token.
            ApiResult<Taho> jasen = await new TahoWebRepository(palvelu.WebApiUrl).Get();

            Assert.True(jasen.StatusOk);
            Assert.Equal(1001, jasen.Result.TahoId);
            Assert.NotEqual(vanha.Data, OAuthManager.Instance().AuthenticationToken.Data);
        }

        [Fact]
        public async Task SignOutForgetsTokensEvenWhenTheServiceCannotBeReached()
        {
            await Kirjaudu();
            // The manager is redirected to a closed port, so the revoke request cannot reach the
            // service, yet Logout must still clear the tokens.
            OAuthManager.Instance("http://127.0.0.1:" + RunningProgram.FreePort() + "/api/");
            await OAuthManager.Instance().Logout(false);
            OAuthManager.Instance(palvelu.WebApiUrl);

            // The service never heard of the sign-out, so only a device that kept a token gets an answer.
            ApiResult<Taho> jasen = await new TahoWebRepository(palvelu.WebApiUrl).Get();

            // With the tokens cleared, the request carries no valid token and is refused, and no
            // refresh token is left to renew it.
            Assert.Equal(HttpStatusCode.Unauthorized, jasen.HttpStatusCode);
            Assert.Null(OAuthManager.Instance().RefreshToken);
        }

        [Fact]
        public async Task FailedListCallGivesEmptyResult()
        {
            await Kirjaudu();

            // Another member's memberships are not this member's to see.
            var jasenyydet = await new JasenyysWebRepository(palvelu.WebApiUrl, OAuthManager.Instance().AuthenticationToken).GetAll(1002);

            // The service refuses the request, but the result list is empty rather than null, so
            // callers can enumerate it without checking.
            Assert.Equal(ApiResultStatusCode.Forbidden, jasenyydet.StatusCode);
            Assert.NotNull(jasenyydet.Result);
            Assert.Empty(jasenyydet.Result);
        }
    }
}
