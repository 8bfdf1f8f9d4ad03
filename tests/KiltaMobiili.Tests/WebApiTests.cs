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
    /// The member service stand-in on a free loopback port, with access tokens valid for 2 s.
    /// </summary>
    public sealed class JasenpalveluFixture : IAsyncLifetime
    {
        private WebApplication palvelu;
        public StringWriter Tekstiviestit { get; } = new StringWriter();
        public string WebApiUrl { get; private set; }

        public async Task InitializeAsync()
        {
            palvelu = Jasenpalvelu.Luo(new[] { "--urls", "http://127.0.0.1:0", "--AccessTokenSeconds", "2" }, Tekstiviestit);
            await palvelu.StartAsync();
            WebApiUrl = palvelu.Urls.First() + "/api/";
        }

        public async Task DisposeAsync() => await palvelu.DisposeAsync();
    }

    [Collection("AppState")]
    public class WebApiTests : IClassFixture<JasenpalveluFixture>
    {
        private readonly JasenpalveluFixture palvelu;

        static WebApiTests()
        {
            string kansio = Path.Combine(Path.GetTempPath(), "kilta-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(kansio);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", kansio);
        }

        public WebApiTests(JasenpalveluFixture palvelu)
        {
            this.palvelu = palvelu;
            OAuthManager.Instance(palvelu.WebApiUrl);
        }

        private async Task<string> TilaaKoodi()
        {
            var tiedot = new Kirjautumistiedot { Sukunimi = "Virtanen", Puhelinnumero = "0401234567" };
            Assert.Equal(HttpStatusCode.OK, await OAuthManager.Instance().RegisterWithDetails(tiedot));
            return palvelu.Tekstiviestit.ToString().TrimEnd().Split('\n').Last().Split(' ').Last();
        }

        private async Task Kirjaudu() => Assert.Equal(HttpStatusCode.OK, await OAuthManager.Instance().LoginWithCredentials("0401234567", await TilaaKoodi()));

        [Fact]
        public async Task SignInCodeGivesTokensOnlyWhenRight()
        {
            await OAuthManager.Instance().Logout(true);
            string koodi = await TilaaKoodi();

            Assert.Equal(HttpStatusCode.Unauthorized, await OAuthManager.Instance().LoginWithCredentials("0401234567", koodi == "123456" ? "654321" : "123456"));
            Assert.Null(OAuthManager.Instance().RefreshToken);

            Assert.Equal(HttpStatusCode.OK, await OAuthManager.Instance().LoginWithCredentials("0401234567", koodi));
            Assert.NotNull(OAuthManager.Instance().AuthenticationToken);
            Assert.NotNull(OAuthManager.Instance().RefreshToken);
        }

        [Fact]
        public async Task ExpiredAccessTokenIsRenewedWithRefreshToken()
        {
            await Kirjaudu();
            AuthenticationToken vanha = OAuthManager.Instance().AuthenticationToken;
            await Task.Delay(2500);

            ApiResult<Taho> jasen = await new TahoWebRepository(palvelu.WebApiUrl).Get();

            Assert.True(jasen.StatusOk);
            Assert.Equal(1001, jasen.Result.TahoId);
            Assert.NotEqual(vanha.Data, OAuthManager.Instance().AuthenticationToken.Data);
        }

        [Fact]
        public async Task CallWithoutTokenIsRefusedAfterLogout()
        {
            await Kirjaudu();
            await OAuthManager.Instance().Logout(false);

            ApiResult<Taho> jasen = await new TahoWebRepository(palvelu.WebApiUrl).Get();

            Assert.Equal(HttpStatusCode.Unauthorized, jasen.HttpStatusCode);
            Assert.False(jasen.StatusOk);
            Assert.Null(OAuthManager.Instance().RefreshToken);
        }

        [Fact]
        public async Task SavedMemberDataIsReadBack()
        {
            await Kirjaudu();
            Taho jasen = (await new TahoWebRepository(palvelu.WebApiUrl).Get()).Result;
            jasen.Postiosoite = "Uusikatu " + Environment.TickCount % 100;

            Assert.True((await new TahoWebRepository(palvelu.WebApiUrl, OAuthManager.Instance().AuthenticationToken).Save(jasen)).StatusOk);

            Assert.Equal(jasen.Postiosoite, (await new TahoWebRepository(palvelu.WebApiUrl).Get(1001)).Result.Postiosoite);
        }

        [Fact]
        public async Task FailedListCallGivesEmptyResult()
        {
            await Kirjaudu();

            // Another member's memberships are not this member's to see.
            var jasenyydet = await new JasenyysWebRepository(palvelu.WebApiUrl, OAuthManager.Instance().AuthenticationToken).GetAll(1002);

            Assert.Equal(ApiResultStatusCode.Forbidden, jasenyydet.StatusCode);
            Assert.NotNull(jasenyydet.Result);
            Assert.Empty(jasenyydet.Result);
        }
    }
}
