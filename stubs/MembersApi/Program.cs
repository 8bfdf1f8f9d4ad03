// Stands in for the union's member service that the app calls through KiltaMobiili.WebApi: sign-in
// codes (written to the output as "SMS to <number>: <code>" instead of sent), access and refresh
// tokens, the signed-in member's data from data.json (kept and changed in memory) and the news feed.
// A date in data.json written "today", "today-3" or "today+20 18:00" is taken relative to today.
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Xml.Linq;

MembersApi.Jasenpalvelu.Luo(args, Console.Out).Run();

namespace MembersApi
{
    public class Jasenpalvelu
    {
        private readonly JsonObject data;
        private readonly TextWriter sms;
        private readonly TimeSpan tokeninIka;
        private readonly SemaphoreSlim vuoro = new(1);
        private readonly Dictionary<string, (int TahoId, string Koodi)> koodit = new();
        private readonly Dictionary<string, (int TahoId, DateTime Vanhenee, string Refresh)> tokenit = new();
        private readonly Dictionary<string, int> refreshTokenit = new();

        private Jasenpalvelu(JsonObject data, TextWriter sms, TimeSpan tokeninIka)
        {
            this.data = data;
            this.sms = sms;
            this.tokeninIka = tokeninIka;
        }

        /// <summary>
        /// Options: --urls and --AccessTokenSeconds (how long an access token is valid, 3600 by
        /// default). The data is data.json beside the service.
        /// </summary>
        public static WebApplication Luo(string[] args, TextWriter sms)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
            var app = builder.Build();
            string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json"));
            json = Regex.Replace(json, "\"today([+-]\\d+)?( \\d\\d:\\d\\d)?\"", m => "\"" + DateTime.Today.AddDays(m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 0)
                .Add(m.Groups[2].Success ? TimeSpan.Parse(m.Groups[2].Value) : TimeSpan.Zero).ToString("s") + "\"");
            new Jasenpalvelu(JsonNode.Parse(json)!.AsObject(), TextWriter.Synchronized(sms), TimeSpan.FromSeconds(app.Configuration.GetValue("AccessTokenSeconds", 3600))).Reitit(app);
            return app;
        }

        private void Reitit(WebApplication app)
        {
            app.MapGet("/rss", Uutiset);
            var api = app.MapGroup("/api").AddEndpointFilter(async (ctx, next) =>
            {
                await vuoro.WaitAsync();
                try { return await next(ctx); } finally { vuoro.Release(); }
            });
            api.MapPost("/oauth/register", Rekisteroi);
            api.MapPost("/oauth/token", AnnaTokenit);
            api.MapPost("/oauth/revoke", async (HttpRequest pyynto) =>
            {
                string refresh = (await pyynto.ReadFormAsync())["token"].ToString();
                Peru((r, id) => r == refresh);
                return Results.Ok();
            });
            api.MapGet("/appupdate", (string? platform, string? appVersion) =>
            {
                var versiot = data["Versiot"]?[platform ?? ""];
                string tila = versiot == null || !Version.TryParse(appVersion, out var oma) ? "UpToDate"
                    : oma < Version.Parse((string)versiot["Pienin"]!) ? "UpdateNecessary"
                    : oma < Version.Parse((string)versiot["Uusin"]!) ? "UpdateAvailable" : "UpToDate";
                return Results.Json(new { StatusCode = tila });
            });

            // Everything else answers only with a valid access token, and only for its own member.
            var jasen = api.MapGroup("").AddEndpointFilter(async (ctx, next) =>
            {
                var c = ctx.HttpContext;
                string? otsake = c.Request.Headers.Authorization;
                if (otsake?.StartsWith("Bearer ") != true || !tokenit.TryGetValue(otsake[7..], out var token) || token.Vanhenee < DateTime.UtcNow)
                    return Results.StatusCode(401);
                if (new[] { "tahoId", "jasenId" }.Any(k => (c.Request.Query[k].FirstOrDefault() ?? c.Request.RouteValues[k]?.ToString()) is string id && id != token.TahoId.ToString()))
                    return Results.StatusCode(403);
                c.Items["jasen"] = Jasenet().First(j => (int)j["Taho"]!["TahoId"]! == token.TahoId);
                return await next(ctx);
            });
            jasen.MapGet("/taho", (HttpContext c) => Jasen(c)["Taho"]);
            jasen.MapGet("/taho/{tahoId}", (HttpContext c) => Jasen(c)["Taho"]);
            jasen.MapPut("/taho/{tahoId}", (HttpContext c, JsonObject uusi) =>
            {
                var taho = Jasen(c)["Taho"]!.AsObject();
                if ((bool?)taho["Muokkausoikeus"] != true)
                    return Results.StatusCode(403);
                foreach (var (nimi, arvo) in uusi.Where(k => k.Key is not ("TahoId" or "Jasentunniste" or "Muokkausoikeus" or "AuthToken")))
                    taho[nimi] = arvo?.DeepClone();
                return Results.Json(taho);
            });
            jasen.MapPost("/taho/{tahoId}/pushtoken", (HttpContext c, JsonObject laite) => { Jasen(c)["PushToken"] = laite.DeepClone(); return Results.Ok(); });
            jasen.MapPost("/taho/{tahoId}/logoff", (HttpContext c) =>
            {
                int tahoId = (int)Jasen(c)["Taho"]!["TahoId"]!;
                Peru((r, id) => id == tahoId);
                return Results.Ok();
            });
            jasen.MapGet("/jasenyys", (HttpContext c, int? jasenlajiId, int? jasenyhdistysId) => Taulukko(Lista(Jasen(c), "Jasenyydet")
                .Where(j => jasenlajiId == null || (int)j["JasenlajiId"]! == jasenlajiId)
                .Where(j => jasenyhdistysId == null || (int)j["JasenyhdistysId"]! == jasenyhdistysId)
                .Select(j => { var kopio = j.DeepClone(); kopio["Jasenyhdistys"] = Organisaatio((int)j["JasenyhdistysId"]!)?.DeepClone(); return kopio; })));
            jasen.MapGet("/luottamustoimi", (HttpContext c) => Taulukko(Lista(Jasen(c), "Luottamustoimet")));
            jasen.MapGet("/ansiomerkki", (HttpContext c) => Taulukko(Lista(Jasen(c), "Ansiomerkit")));
            jasen.MapGet("/kayttajanasetus", (HttpContext c) => Taulukko(Lista(Jasen(c), "KayttajanAsetukset")));
            jasen.MapGet("/mobiiliviesti", (HttpContext c, int? viimeisinId, DateTime? alkaen) => Taulukko(Lista(Jasen(c), "Viestit")
                .Where(v => (int)v["Id"]! > (viimeisinId ?? 0) && !(Aika(v["Luotu"]) <= alkaen))));
            jasen.MapGet("/rooli", (HttpContext c) => Taulukko(Lista(data, "Roolit").Where(r => Yhdistykset(Jasen(c)).Contains((int)r["OrganisaatioId"]!))));
            jasen.MapGet("/tapahtuma", (HttpContext c) => Taulukko(Tapahtumat(Jasen(c))));
            jasen.MapGet("/tapahtumailmoittautuminen", (HttpContext c, int tapahtumaId) => Taulukko(Lista(data, "Ilmoittautumiset")
                .Where(i => (int)i["TilaisuusId"]! == tapahtumaId && (int)i["HenkiloId"]! == (int)Jasen(c)["Taho"]!["TahoId"]!)));
            jasen.MapPost("/tapahtumailmoittautuminen", Ilmoittaudu);
            jasen.MapGet("/yhteystieto", () => Taulukko(Lista(data, "Yhteystiedot").Where(y => y["OrganisaatiotyyppiId"] == null)));
            jasen.MapGet("/yhteystieto/organisaatiot", (HttpContext c, string? jasenlajit) => Taulukko(Lista(data, "Yhteystiedot")
                .Where(y => (jasenlajit ?? "").Split(',').Contains(y["OrganisaatiotyyppiId"]?.ToString()) && Organisaatiot(Jasen(c)).Contains((int)y["OrganisaatioId"]!))));
            jasen.MapGet("/linkki", () => Taulukko(Lista(data, "Linkit")));
        }

        /// <summary>
        /// A surname and mobile number that match a member get a sign-in code; no match is 401, a
        /// member whose every membership has ended 403.
        /// </summary>
        private IResult Rekisteroi(JsonObject tiedot)
        {
            string numero = Numero((string?)tiedot["Puhelinnumero"]);
            var jasen = Jasenet().FirstOrDefault(j => numero.Length > 0 && Numero((string?)j["Taho"]!["Matkapuhelin"]) == numero
                && string.Equals((string?)j["Taho"]!["Sukunimi"], ((string?)tiedot["Sukunimi"])?.Trim(), StringComparison.CurrentCultureIgnoreCase));
            if (jasen == null)
                return Results.StatusCode(401);
            if (Lista(jasen, "Jasenyydet").Any() && !Lista(jasen, "Jasenyydet").Any(Voimassa))
                return Results.StatusCode(403);
            string koodi = RandomNumberGenerator.GetInt32(1000000).ToString("D6");
            koodit[numero] = ((int)jasen["Taho"]!["TahoId"]!, koodi);
            sms.WriteLine($"SMS to {numero}: {koodi}");
            sms.Flush();
            return Results.Ok();
        }

        /// <summary>
        /// OAuth token endpoint: a mobile number and its sign-in code (used once) or a refresh token
        /// give a new access token; anything else is 401.
        /// </summary>
        private async Task<IResult> AnnaTokenit(HttpRequest pyynto)
        {
            var lomake = await pyynto.ReadFormAsync();
            string numero = Numero(lomake["username"]), refresh = lomake["refresh_token"].ToString();
            int? tahoId = null;
            if (lomake["grant_type"] == "password" && koodit.TryGetValue(numero, out var koodi) && koodi.Koodi == lomake["password"].ToString().Trim())
            {
                koodit.Remove(numero);
                tahoId = koodi.TahoId;
                refresh = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
                refreshTokenit[refresh] = koodi.TahoId;
            }
            else if (lomake["grant_type"] == "refresh_token" && refreshTokenit.TryGetValue(refresh, out int id))
            {
                tahoId = id;
            }
            if (tahoId == null)
                return Results.StatusCode(401);
            string access = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
            tokenit[access] = (tahoId.Value, DateTime.UtcNow + tokeninIka, refresh);
            return Results.Json(new { access_token = access, token_type = "bearer", expires_in = (int)tokeninIka.TotalSeconds, refresh_token = refresh });
        }

        /// <summary>
        /// Registers the member to an event they can see, or updates or cancels (Perunut set) their
        /// registration; a new active one needs an open registration and a free place (else 409).
        /// </summary>
        private IResult Ilmoittaudu(HttpContext c, JsonObject ilmo)
        {
            int id = (int)Jasen(c)["Taho"]!["TahoId"]!;
            var tapahtuma = Tapahtumat(Jasen(c)).FirstOrDefault(t => (int)t["Id"]! == (int?)ilmo["TilaisuusId"]);
            if ((int?)ilmo["HenkiloId"] != id || tapahtuma == null)
                return Results.StatusCode(403);
            var kaikki = data["Ilmoittautumiset"]!.AsArray();
            var vanha = Lista(data, "Ilmoittautumiset").FirstOrDefault(i => (int)i["HenkiloId"]! == id && (int)i["TilaisuusId"]! == (int)tapahtuma["Id"]!);
            int varatut = Lista(data, "Ilmoittautumiset").Count(i => i != vanha && (int)i["TilaisuusId"]! == (int)tapahtuma["Id"]! && i["Perunut"] == null);
            if (ilmo["Perunut"] == null && ((bool?)tapahtuma["VoikoIlmoittautua"] != true || Aika(tapahtuma["IlmoittautuminenPaattyy"]) < DateTime.Now || varatut >= ((int?)tapahtuma["Paikkoja"] ?? int.MaxValue)))
                return Results.StatusCode(409);
            var uusi = ilmo.DeepClone().AsObject();
            uusi["Id"] = vanha?["Id"]?.DeepClone() ?? Lista(data, "Ilmoittautumiset").Select(i => (int)i["Id"]!).DefaultIfEmpty().Max() + 1;
            uusi["Luotu"] = vanha?["Luotu"]?.DeepClone() ?? DateTime.Now.ToString("s");
            kaikki.Remove(vanha);
            kaikki.Add(uusi);
            return Results.Json(uusi);
        }

        /// <summary>
        /// The news as an RSS 2.0 feed, in the order of the data file.
        /// </summary>
        private IResult Uutiset() => Results.Text(new XElement("rss", new XAttribute("version", "2.0"), new XElement("channel",
            new XElement("title", "Ixrovel"), new XElement("link", "https://www.members.example/"), new XElement("description", "Ixrovelin uutiset"),
            Lista(data, "Uutiset").Select(u => new XElement("item",
                new XElement("title", (string?)u["Otsikko"]), new XElement("link", (string?)u["Linkki"]), new XElement("guid", (string?)u["Linkki"]),
                new XElement("description", (string?)u["Kuvaus"]), new XElement("pubDate", Aika(u["Pvm"])!.Value.ToUniversalTime().ToString("r")))))).ToString(), "application/rss+xml");

        private IEnumerable<JsonNode> Jasenet() => Lista(data, "Jasenet");

        private static JsonNode Jasen(HttpContext c) => (JsonNode)c.Items["jasen"]!;

        private JsonNode? Organisaatio(int id) => Lista(data, "Organisaatiot").FirstOrDefault(o => (int)o["TahoId"]! == id);

        /// <summary>
        /// The associations of the member's memberships in force, and with them the organisations
        /// above them (district, union).
        /// </summary>
        private IEnumerable<int> Yhdistykset(JsonNode jasen) => Lista(jasen, "Jasenyydet").Where(Voimassa).Select(j => (int)j["JasenyhdistysId"]!);

        private IEnumerable<int> Organisaatiot(JsonNode jasen) => Yhdistykset(jasen).SelectMany(id => Lista(Organisaatio(id), "Ylemmat").Select(y => (int)y).Append(id)).Distinct();

        private IEnumerable<JsonNode> Tapahtumat(JsonNode jasen) => Lista(data, "Tapahtumat").Where(t => Organisaatiot(jasen).Contains((int)t["JarjestajaId"]!));

        /// <summary>
        /// Revokes the refresh tokens, and the access tokens given with them, that match (refresh
        /// token, member id).
        /// </summary>
        private void Peru(Func<string, int, bool> ehto)
        {
            foreach (var refresh in refreshTokenit.Where(r => ehto(r.Key, r.Value)).ToList())
                refreshTokenit.Remove(refresh.Key);
            foreach (var token in tokenit.Where(t => ehto(t.Value.Refresh, t.Value.TahoId)).ToList())
                tokenit.Remove(token.Key);
        }

        private static bool Voimassa(JsonNode j) => !(Aika(j["Loppupvm"]) < DateTime.Today);

        private static DateTime? Aika(JsonNode? arvo) => arvo == null ? null : DateTime.Parse((string)arvo!, CultureInfo.InvariantCulture);

        private static IEnumerable<JsonNode> Lista(JsonNode? solmu, string nimi) => solmu?[nimi]?.AsArray().Select(n => n!) ?? Enumerable.Empty<JsonNode>();

        private static JsonArray Taulukko(IEnumerable<JsonNode> solmut) => new(solmut.Select(s => s.DeepClone()).ToArray());

        private static string Numero(string? numero)
        {
            string n = Regex.Replace(numero ?? "", @"[\s-]", "");
            return n.StartsWith("+358") ? "0" + n[4..] : n;
        }
    }
}
