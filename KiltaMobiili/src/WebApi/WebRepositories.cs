/*
 * Gives each resource of the member service a repository class. Each method makes one request
 * through the WebRepositoryBase helpers Get, Post or Laheta and returns the ApiResult as it is, or
 * reduces it to a bool or a plain Task. Each constructor passes the web API address and a token to
 * the base class; AppUpdateWebRepository and one TahoWebRepository constructor pass null instead.
 * Request values go in anonymous objects whose property names come from the local names, so
 * renaming a method parameter such as tahoId also renames the value sent. A few methods turn HTTP
 * status codes into ApiResultStatusCode values, and TiedostoWebRepository reads the response
 * itself to get the file's bytes and name.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KT.Utils.Mobile;

namespace KiltaMobiili.WebApi
{
    // The member service's resources, one request per method (see WebRepositoryBase).

    public class AnsiomerkkiWebRepository : WebRepositoryBase
    {
        public AnsiomerkkiWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// The badges of the given member, with tahoId as the only value in the parameter object.
        /// </summary>
        public Task<ApiResult<IEnumerable<AnsiomerkkiTieto>>> HaeAnsiomerkit(int tahoId) => Get<IEnumerable<AnsiomerkkiTieto>>("ansiomerkki", new { tahoId });
    }

    public class AppResourceWebRepository : WebRepositoryBase
    {
        public AppResourceWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// No parameter object is passed, so only the path and the repository's token reach the
        /// base class.
        /// </summary>
        public Task<ApiResult<IEnumerable<AppResource>>> GetAll() => Get<IEnumerable<AppResource>>("appresource");
    }

    /// <summary>
    /// Asked before sign-in, so it has no token of its own.
    /// </summary>
    public class AppUpdateWebRepository : WebRepositoryBase
    {
        public AppUpdateWebRepository(string webApiUrl) : base(webApiUrl, null) { }

        /// <summary>
        /// The platform and app version are sent as given, and the VersionInfo answer is returned
        /// unchecked.
        /// </summary>
        public Task<ApiResult<VersionInfo>> GetVersionInfo(string platform, string appVersion) => Get<VersionInfo>("appupdate", new { platform, appVersion });
    }

    public class HuomioWebRepository : WebRepositoryBase
    {
        public HuomioWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        public Task<ApiResult<IEnumerable<Huomio>>> GetAll() => Get<IEnumerable<Huomio>>("huomio");
    }

    /// <summary>
    /// The payment form parameters of a self-paying member's fee.
    /// </summary>
    public class ItsemaksavanMaksutiedotWebRepository : WebRepositoryBase
    {
        public ItsemaksavanMaksutiedotWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// Both methods pass maksutiedot as Post's second argument and tahoId in a separate object,
        /// and differ only in path: maksutiedot against maksutiedot/paytrail. The
        /// Dictionary&lt;string, string&gt; answer has the shape that PaymentWebViewPage's posting
        /// constructor takes.
        /// </summary>
        public Task<ApiResult<Dictionary<string, string>>> HaeMaksutiedot(ItsemaksavanViitetieto maksutiedot, int tahoId) => Post<Dictionary<string, string>>("maksutiedot", maksutiedot, new { tahoId });

        public Task<ApiResult<Dictionary<string, string>>> HaeMaksutiedotPaytrailUusi(ItsemaksavanViitetieto maksutiedot, int tahoId) => Post<Dictionary<string, string>>("maksutiedot/paytrail", maksutiedot, new { tahoId });
    }

    public class ItsemaksavanViitetietoWebRepository : WebRepositoryBase
    {
        public ItsemaksavanViitetietoWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// Returns an ItsemaksavanViitetieto for palkkatieto and the period from alku to loppu.
        /// Both dates go into the parameter object as DateTime values, so their written form is
        /// left to the base class.
        /// </summary>
        public Task<ApiResult<ItsemaksavanViitetieto>> LaskeJasenmaksuJaViitenumero(int tahoId, string palkkatieto, DateTime alku, DateTime loppu) => Get<ItsemaksavanViitetieto>("viitetieto", new { tahoId, palkkatieto, alku, loppu });
    }

    public class JasenetuWebRepository : WebRepositoryBase
    {
        public JasenetuWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// kieli defaults to null and still goes into the parameter object; whether a null is sent
        /// is up to the base class.
        /// </summary>
        public Task<ApiResult<IEnumerable<Jasenetu>>> GetAll(int palveluntarjoajaId, string kieli = null) => Get<IEnumerable<Jasenetu>>("jasenetu", new { palveluntarjoajaId, kieli });
    }

    /// <summary>
    /// Benefit categories of the member; the language goes along only when language support is on.
    /// </summary>
    public class JasenetukategoriaWebRepository : WebRepositoryBase
    {
        /// <summary>
        /// These three fields are fixed at construction and added by Hae to every category request,
        /// so one instance serves one member and one language setting.
        /// </summary>
        private readonly int tahoId;
        private readonly bool kielitukiKaytossa;
        private readonly string kieli;

        public JasenetukategoriaWebRepository(string webApiUrl, AuthenticationToken authToken, int tahoId, bool kielitukiKaytossa, string kieli) : base(webApiUrl, authToken)
        {
            this.tahoId = tahoId;
            this.kielitukiKaytossa = kielitukiKaytossa;
            this.kieli = kieli;
        }

        /// <summary>
        /// Builds every category request as the path followed by Kysely's rendering of tahoId, the
        /// optional association ids and region, and kieli. kieli is passed only when
        /// kielitukiKaytossa is true, otherwise null. HaeJasenetukategoriatZalberiaille is the only
        /// caller that passes a token; the others leave it null.
        /// </summary>
        private Task<ApiResult<IEnumerable<Jasenetukategoria>>> Hae(string polku, IEnumerable<int> jasenyhdistysIds = null, int? alue = null, AuthenticationToken token = null) =>
            Laheta<IEnumerable<Jasenetukategoria>>(HttpMethod.Get, polku + Kysely(new { tahoId, jasenyhdistysIds, alue, kieli = kielitukiKaytossa ? kieli : null }), null, token);

        /// <summary>
        /// Sends the association ids but no region.
        /// </summary>
        public Task<ApiResult<IEnumerable<Jasenetukategoria>>> HaeJasenetukategoriat(IEnumerable<int> jasenyhdistysIds) => Hae("jasenetukategoria", jasenyhdistysIds);

        /// <summary>
        /// Sends neither association ids nor a region, so only tahoId and kieli are set.
        /// </summary>
        public Task<ApiResult<IEnumerable<Jasenetukategoria>>> HaeLiitonJasenetukategoriat() => Hae("jasenetukategoria/liitto");

        public Task<ApiResult<IEnumerable<Jasenetukategoria>>> HaeYhdistystenJasenetukategoriat(IEnumerable<int> jasenyhdistysIds) => Hae("jasenetukategoria/yhdistykset", jasenyhdistysIds);

        /// <summary>
        /// The named argument alue: skips jasenyhdistysIds, which stays null. For example,
        /// HaeAlueellisetJasenetukategoriat(3) sends alue 3 and no ids.
        /// </summary>
        public Task<ApiResult<IEnumerable<Jasenetukategoria>>> HaeAlueellisetJasenetukategoriat(int alue) => Hae("jasenetukategoria/alue", alue: alue);

        /// <summary>
        /// Wraps the given access token in an AuthenticationToken of type Kayttajanimi, with 0 as
        /// its third argument, and hands it to Laheta for this one request.
        /// </summary>
        public Task<ApiResult<IEnumerable<Jasenetukategoria>>> HaeJasenetukategoriatZalberiaille(string accessToken) => Hae("jasenetukategoria/zalberiaille", token: new AuthenticationToken(accessToken, TokenType.Kayttajanimi, 0));

        /// <summary>
        /// Uses a benefit or enters its raffle; 409 Conflict means it was used already.
        /// </summary>
        public Task<ApiResult<object>> KaytaJasenetu(int jasenetuId, int tahoId) => Post<object>($"jasenetu/{jasenetuId}/kaytto", null, new { tahoId });
    }

    public class JasenmaksuHinnastoWebRepository : WebRepositoryBase
    {
        public JasenmaksuHinnastoWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        public Task<ApiResult<JasenmaksuHinnasto>> HaeJasenmaksut(int tahoId) => Get<JasenmaksuHinnasto>("jasenmaksuhinnasto", new { tahoId });
    }

    public class JasenmaksuWebRepository : WebRepositoryBase
    {
        public JasenmaksuWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// The member's fees; JasenmaksuTemplateSelector picks a row's template by each fee's
        /// Tyyppi.
        /// </summary>
        public Task<ApiResult<IEnumerable<Jasenmaksu>>> GetAll(int tahoId) => Get<IEnumerable<Jasenmaksu>>("jasenmaksu", new { tahoId });
    }

    public class JasenmaksuvapautusSyyWebRepository : WebRepositoryBase
    {
        public JasenmaksuvapautusSyyWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// The list of reasons, each shown through its Syy text by MaksuvapautuksensyyConverter.
        /// </summary>
        public Task<ApiResult<IEnumerable<JasenmaksuvapautuksenSyy>>> GetAll(int tahoId) => Get<IEnumerable<JasenmaksuvapautuksenSyy>>("jasenmaksuvapautussyy", new { tahoId });
    }

    public class JasenmaksuvapautusWebRepository : WebRepositoryBase
    {
        public JasenmaksuvapautusWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// Posts the whole Jasenmaksuvapautus and returns only an untyped ApiResult, with no saved
        /// object.
        /// </summary>
        public Task<ApiResult<object>> Save(Jasenmaksuvapautus vapautus) => Post<object>("jasenmaksuvapautus", vapautus);
    }

    public class JasenyysWebRepository : WebRepositoryBase
    {
        public JasenyysWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// Both filters are optional and null by default; they go into the parameter object even
        /// when null.
        /// </summary>
        public Task<ApiResult<IEnumerable<Jasenyys>>> GetAll(int tahoId, int? jasenlajiId = null, int? jasenyhdistysId = null) => Get<IEnumerable<Jasenyys>>("jasenyys", new { tahoId, jasenlajiId, jasenyhdistysId });
    }

    public class KayttajanAsetusWebRepository : WebRepositoryBase
    {
        public KayttajanAsetusWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        public Task<ApiResult<IEnumerable<KayttajanAsetus>>> GetAll(int tahoId) => Get<IEnumerable<KayttajanAsetus>>("kayttajanasetus", new { tahoId });

        /// <summary>
        /// Passes the settings object to Post and puts tahoId, which may be null, and kieli in a
        /// separate object.
        /// </summary>
        public Task<ApiResult<object>> Save(OmatAsetukset asetukset, int? tahoId, string kieli) => Post<object>("kayttajanasetus", asetukset, new { tahoId, kieli });
    }

    public class KayttajapalauteWebRepository : WebRepositoryBase
    {
        public KayttajapalauteWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// Reduces the answer to StatusOk, so the caller learns only whether the feedback went
        /// through, not why it failed.
        /// </summary>
        public async Task<bool> LahetaPalaute(Kayttajapalaute palaute) => (await Post<object>("kayttajapalaute", palaute)).StatusOk;
    }

    public class KyselytWebRepository : WebRepositoryBase
    {
        public KyselytWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        public Task<ApiResult<IEnumerable<SurveyModel>>> GetAll(int tahoId) => Get<IEnumerable<SurveyModel>>("kysely", new { tahoId });

        /// <summary>
        /// Passes null as the second argument and surveyHash and tahoId in the third. The ApiResult
        /// is returned typed as a plain Task, so a caller that awaits it gets no status.
        /// </summary>
        public Task SetAnsweredAsync(int surveyKiltaId, string surveyHash, int tahoId) => Post<object>($"kysely/{surveyKiltaId}/vastattu", null, new { surveyHash, tahoId });
    }

    /// <summary>
    /// The member's magazine subscriptions; the token tells whose.
    /// </summary>
    public class LehtitilausWebRepository : WebRepositoryBase
    {
        public LehtitilausWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        public Task<ApiResult<IEnumerable<Lehtitilaus>>> GetAll() => Get<IEnumerable<Lehtitilaus>>("lehtitilaus");

        /// <summary>
        /// Uses Laheta with HttpMethod.Delete and the id in the path, and returns only StatusOk.
        /// </summary>
        public async Task<bool> Delete(int id) => (await Laheta<object>(HttpMethod.Delete, $"lehtitilaus/{id}")).StatusOk;
    }

    public class LinkkiWebRepository : WebRepositoryBase
    {
        public LinkkiWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        public Task<ApiResult<IEnumerable<Linkki>>> GetAll() => Get<IEnumerable<Linkki>>("linkki");
    }

    public class LuottamustoimiWebRepository : WebRepositoryBase
    {
        public LuottamustoimiWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// The member's positions of trust, by tahoId.
        /// </summary>
        public Task<ApiResult<IEnumerable<Luottamustoimi>>> GetAll(int tahoId) => Get<IEnumerable<Luottamustoimi>>("luottamustoimi", new { tahoId });
    }

    public class MaaWebRepository : WebRepositoryBase
    {
        public MaaWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// The country list takes no parameters.
        /// </summary>
        public Task<ApiResult<IEnumerable<Maa>>> HaeMaat() => Get<IEnumerable<Maa>>("maa");
    }

    public class MainosWebRepository : WebRepositoryBase
    {
        public MainosWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// Returns a single MobiilijasenkorttiMainos, not a list.
        /// </summary>
        public Task<ApiResult<MobiilijasenkorttiMainos>> HaeMainosbanneri() => Get<MobiilijasenkorttiMainos>("mainos");
    }

    public class MateriaalitWebRepository : WebRepositoryBase
    {
        public MateriaalitWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// The answer is a tree of Materiaalilaji holding Alilajit, which hold Materiaalit;
        /// Materiaalit pages walk it one level per page.
        /// </summary>
        public Task<ApiResult<IEnumerable<Materiaalilaji>>> GetAll() => Get<IEnumerable<Materiaalilaji>>("materiaali");
    }

    public class MobiilijasenkorttiSisaltoWebRepository : WebRepositoryBase
    {
        public MobiilijasenkorttiSisaltoWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// Both lookups use the same sisalto path and differ only in the parameter name,
        /// kategoriaId or parentId, with one of them set per call.
        /// </summary>
        public Task<ApiResult<IEnumerable<MobiilijasenkorttiSisalto>>> GetByCategory(int kategoriaId) => Get<IEnumerable<MobiilijasenkorttiSisalto>>("sisalto", new { kategoriaId });

        public Task<ApiResult<IEnumerable<MobiilijasenkorttiSisalto>>> GetByParent(int parentId) => Get<IEnumerable<MobiilijasenkorttiSisalto>>("sisalto", new { parentId });
    }

    /// <summary>
    /// The member's messages after the given message id, or sent after the given time.
    /// </summary>
    public class MobiiliviestiWebRepository : WebRepositoryBase
    {
        public MobiiliviestiWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// GetNew and GetByDate share the mobiiliviesti path and differ in whether viimeisinId or
        /// alkaen is in the parameter object. A null viimeisinId still goes into that object.
        /// </summary>
        public Task<ApiResult<IEnumerable<Mobiiliviesti>>> GetNew(int tahoId, int? viimeisinId) => Get<IEnumerable<Mobiiliviesti>>("mobiiliviesti", new { tahoId, viimeisinId });

        public Task<ApiResult<IEnumerable<Mobiiliviesti>>> GetByDate(int tahoId, DateTime? alkaen) => Get<IEnumerable<Mobiiliviesti>>("mobiiliviesti", new { tahoId, alkaen });
    }

    /// <summary>
    /// Roles held in the associations of the member.
    /// </summary>
    public class RooliWebRepository : WebRepositoryBase
    {
        public RooliWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        public Task<ApiResult<IEnumerable<Rooli>>> GetAll(int tahoId) => Get<IEnumerable<Rooli>>("rooli", new { tahoId });

        /// <summary>
        /// Sends the given tahoId under the name jasenId, so the same rooli path gets a different
        /// parameter than in GetAll.
        /// </summary>
        public Task<ApiResult<IEnumerable<Rooli>>> GetAllByMemberId(int tahoId) => Get<IEnumerable<Rooli>>("rooli", new { jasenId = tahoId });
    }

    /// <summary>
    /// The member's own record. Made without a token it uses OAuthManager's, and Get() then gives
    /// the member the token belongs to.
    /// </summary>
    public class TahoWebRepository : WebRepositoryBase
    {
        public TahoWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        public TahoWebRepository(string webApiUrl) : this(webApiUrl, null) { }

        public Task<ApiResult<Taho>> Get() => Get<Taho>("taho");

        /// <summary>
        /// Puts the id in the path, not in a parameter object.
        /// </summary>
        public Task<ApiResult<Taho>> Get(int tahoId) => Get<Taho>($"taho/{tahoId}");

        /// <summary>
        /// Sends PUT to taho/{TahoId}, so taho must not be null, and returns the Taho from the
        /// answer.
        /// </summary>
        public Task<ApiResult<Taho>> Save(Taho taho) => Laheta<Taho>(HttpMethod.Put, $"taho/{taho.TahoId}", taho);

        /// <summary>
        /// Logoff and UpdatePushToken return the ApiResult only as a plain Task, so a caller cannot
        /// see whether the request succeeded.
        /// </summary>
        public Task Logoff(int tahoId) => Post<object>($"taho/{tahoId}/logoff", null);

        /// <summary>
        /// The push token and the platform form the object given to Post, and tahoId goes in the
        /// path.
        /// </summary>
        public Task UpdatePushToken(string token, int tahoId, string platform) => Post<object>($"taho/{tahoId}/pushtoken", new { token, platform });
    }

    public class TapahtumaWebRepository : WebRepositoryBase
    {
        public TapahtumaWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        public Task<ApiResult<IEnumerable<Tapahtuma>>> GetAll(int tahoId) => Get<IEnumerable<Tapahtuma>>("tapahtuma", new { tahoId });
    }

    /// <summary>
    /// The member's registrations to an event. Save both registers and, with Perunut set, cancels.
    /// </summary>
    public class TapahtumailmoittautuminenWebRepository : WebRepositoryBase
    {
        public TapahtumailmoittautuminenWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// Both the member id and the event id go into the parameter object.
        /// </summary>
        public Task<ApiResult<IEnumerable<Tapahtumailmoittautuminen>>> GetAllByEventId(int tahoId, int tapahtumaId) => Get<IEnumerable<Tapahtumailmoittautuminen>>("tapahtumailmoittautuminen", new { tahoId, tapahtumaId });

        /// <summary>
        /// Posts the registration and returns the Tapahtumailmoittautuminen from the answer.
        /// </summary>
        public Task<ApiResult<Tapahtumailmoittautuminen>> Save(Tapahtumailmoittautuminen ilmoittautuminen) => Post<Tapahtumailmoittautuminen>("tapahtumailmoittautuminen", ilmoittautuminen);
    }

    /// <summary>
    /// Downloads the file of a material. A download started as cancellable stops on CancelDownload.
    /// </summary>
    public class TiedostoWebRepository : WebRepositoryBase
    {
        public TiedostoWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// One cancellation source per repository. Once cancelled it stays cancelled, so a later
        /// cancellable GetFile on the same instance gets a token that is already cancelled.
        /// Materiaalit makes a new repository for each download.
        /// </summary>
        private readonly CancellationTokenSource lataus = new CancellationTokenSource();

        /// <summary>
        /// Data stays null when the download fails.
        /// </summary>
        public async Task<ResourceFile> GetFile(Materiaali materiaali, bool peruttavissa)
        {
            // Filename starts as the material name, so a failed download still has one.
            var tiedosto = new ResourceFile { Filename = materiaali.Nimi };
            try
            {
                // The file is requested by the material name. With peruttavissa false,
                // CancellationToken.None is passed, so CancelDownload cannot stop that download.
                HttpResponseMessage vastaus = await Vastaus(HttpMethod.Get, "tiedosto" + Kysely(new { nimi = materiaali.Nimi }), null, authToken, peruttavissa ? lataus.Token : CancellationToken.None);
                if (vastaus.IsSuccessStatusCode)
                {
                    // Data is set only on a success code; any other answer leaves it null.
                    tiedosto.Data = await vastaus.Content.ReadAsByteArrayAsync();
                    // The name from the Content-Disposition header, with surrounding quotes
                    // trimmed, replaces the material name. A header filename of "ohje.pdf" in
                    // quotes gives ohje.pdf, and a missing header or filename keeps
                    // materiaali.Nimi.
                    tiedosto.Filename = vastaus.Content.Headers.ContentDisposition?.FileName?.Trim('"') ?? materiaali.Nimi;
                }
            }
            catch (Exception)
            {
            }
            // Network errors and a cancelled download end in the empty catch, so the caller sees
            // them only as Data being null.
            return tiedosto;
        }

        /// <summary>
        /// Affects only downloads that this instance started with peruttavissa true.
        /// </summary>
        public void CancelDownload() => lataus.Cancel();
    }

    /// <summary>
    /// Survey and message subscriptions made with a code. Tilaa tells an unknown code (404), one
    /// already subscribed (409) and one past its last day (410) apart.
    /// </summary>
    public class TilauksetWebRepository : WebRepositoryBase
    {
        public TilauksetWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        public Task<ApiResult<IEnumerable<Tilauskoodi>>> GetAll(int tahoId) => Get<IEnumerable<Tilauskoodi>>("tilaus", new { tahoId });

        public async Task<ApiResult<Tilauskoodi>> Tilaa(string koodi, int tahoId)
        {
            // Passes null as the second argument and koodi and tahoId in the third.
            ApiResult<Tilauskoodi> tulos = await Post<Tilauskoodi>("tilaus", null, new { koodi, tahoId });
            // Only 404, 409 and 410 are remapped; any other answer keeps the StatusCode set by
            // Post. A 410, for example, becomes TilauksenVoimassaolonViimePäivämäärää.
            tulos.StatusCode = tulos.HttpStatusCode == HttpStatusCode.NotFound ? ApiResultStatusCode.TilauksenKoodiaEiLöydy
                : tulos.HttpStatusCode == HttpStatusCode.Conflict ? ApiResultStatusCode.JoTilattuTilausKoodi
                : tulos.HttpStatusCode == HttpStatusCode.Gone ? ApiResultStatusCode.TilauksenVoimassaolonViimePäivämäärää
                : tulos.StatusCode;
            return tulos;
        }

        /// <summary>
        /// Deletes by id in the path, with Kysely's rendering of tahoId appended, and returns only
        /// StatusOk.
        /// </summary>
        public async Task<bool> Poista(int id, int tahoId) => (await Laheta<object>(HttpMethod.Delete, $"tilaus/{id}" + Kysely(new { tahoId }))).StatusOk;
    }

    /// <summary>
    /// The logos of the member's associations, in the order of the logo slots.
    /// </summary>
    public class YhdistyskuvaWebRepository : WebRepositoryBase
    {
        public YhdistyskuvaWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        /// <summary>
        /// Nothing here sorts the list, so the slot order is the order in which the service sends
        /// it.
        /// </summary>
        public Task<ApiResult<IEnumerable<Yhdistyskuva>>> GetAll(int tahoId) => Get<IEnumerable<Yhdistyskuva>>("yhdistyskuva", new { tahoId });
    }

    /// <summary>
    /// GetAll gives the general contacts; HaeYhteystiedot the organisations of the given types
    /// that the member belongs to.
    /// </summary>
    public class YhteystietoWebRepository : WebRepositoryBase
    {
        public YhteystietoWebRepository(string webApiUrl, AuthenticationToken authToken) : base(webApiUrl, authToken) { }

        public Task<ApiResult<IEnumerable<Yhteystieto>>> GetAll(int tahoId) => Get<IEnumerable<Yhteystieto>>("yhteystieto", new { tahoId });

        /// <summary>
        /// jasenlajit goes into the parameter object as a List&lt;int&gt;, and how a list is
        /// written into the request is left to the base class.
        /// </summary>
        public Task<ApiResult<IEnumerable<Yhteystieto>>> HaeYhteystiedot(int tahoId, List<int> jasenlajit) => Get<IEnumerable<Yhteystieto>>("yhteystieto/organisaatiot", new { tahoId, jasenlajit });
    }
}
