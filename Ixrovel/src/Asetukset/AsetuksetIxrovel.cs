/*
 * Supplies the Ixrovel app's configuration by overriding AsetuksetBase members with fixed values:
 * supported languages, service endpoints, feature switches, login keyboard types, image paths and
 * the member-card text. Three factory overrides give the base class Ixrovel-specific objects:
 * TekstiasetuksetIxrovel for texts, TyyliasetuksetIxrovel for styles and PageManagerIxrovel for
 * pages. The login join prompt and the text settings read from
 * LanguageManagerIxrovel.CustomContent. They therefore show whatever language resource that class
 * resolved on first access. The style class keeps its palette in static fields and maps each UI
 * role either to one of them or to the inherited colDefaultValkoinen.
 */
using System;
using System.Collections.Generic;
using Ixrovel.Language;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using Xamarin.Forms;

namespace Ixrovel.Asetukset
{
    [Konfiguraatioversio("Ixrovel")]
    public class AsetuksetIxrovel : AsetuksetBase
    {
        public override Kieli[] TuetutKielet
        {
            get
            {
                // A new array is built on every read, so a caller that changes it does not affect
                // later reads; Suomi is listed before Englanti.
                return new[] { Kieli.Suomi, Kieli.Englanti };
            }
        }
        public override string AppCenterIosId => "YOUR_APPCENTER_IOS_ID";
        public override string AppCenterAndroidId => "YOUR_APPCENTER_ANDROID_ID";
        public override bool OAuthLoginInUse => true;
        public override string TapahtumaIlmoUrl()
        {
            return string.Empty;
        }

        /// <summary>
        /// IXROVEL_WEBAPI_URL is read on every access and wins when it is set; the built-in address
        /// applies only when the variable is absent and the call returns null. The result ends with
        /// a slash and goes unchanged into web repositories such as YhteystietoWebRepository in the
        /// contact list view model, so a value from the environment reaches them exactly as given.
        /// </summary>
        public override string WebApiUrl => Environment.GetEnvironmentVariable("IXROVEL_WEBAPI_URL") ?? "https://api.members.example/api/";

        /// <summary>
        /// Same rule as WebApiUrl, using IXROVEL_RSS_URL: the environment value wins, and the
        /// built-in feed address applies only when the variable is absent.
        /// </summary>
        public override string UutisetRSSFeedUrl => Environment.GetEnvironmentVariable("IXROVEL_RSS_URL") ?? "https://www.members.example/rss/";

        public override string AbstractedStoreUrl => "https://www.members.example/applikaatio";

        /// <summary>
        /// These three read from the Ixrovel language texts, so the login join prompt follows the
        /// texts cached by LanguageManagerIxrovel.
        /// </summary>
        public override string KirjautumisenInfoTeksti
        {
            get { return LanguageManagerIxrovel.CustomContent.KirjautumisenInfoTeksti; }
        }

        public override string KirjautumisenLinkinTeksti
        {
            get { return LanguageManagerIxrovel.CustomContent.KirjautumisenLinkinTeksti; }
        }

        public override string KirjautumisenLinkki
        {
            get { return LanguageManagerIxrovel.CustomContent.KirjautumisenLinkki; }
        }

        public override TapahtumaIlmoTyyppi TapahtumaIlmoittautumisenTyyppi => TapahtumaIlmoTyyppi.TapahtumaIlmo;

        /// <summary>
        /// Holds the single field, Jasennumero, reported as non-editable; the getter below returns
        /// this same array instance on every read rather than a copy.
        /// </summary>
        private readonly MuokattavaJasentieto[] _eiMuokattavatJasentiedot =
        {
            MuokattavaJasentieto.Jasennumero
        };

        public override IEnumerable<MuokattavaJasentieto> EiMuokattavatJasentiedot
        {
            get
            {
                return _eiMuokattavatJasentiedot;
            }
        }

        /// <summary>
        /// Jasennumero and Sukunimi are the two fields reported through EiValidoitavatJasentiedot;
        /// as with the array above, the same instance is handed out each time.
        /// </summary>
        private readonly ValidoitavaJasentieto[] _eiValidoitavatTiedot =
        {
            ValidoitavaJasentieto.Jasennumero,
            ValidoitavaJasentieto.Sukunimi
        };

        public override IEnumerable<ValidoitavaJasentieto> EiValidoitavatJasentiedot
        {
            get
            {
                return _eiValidoitavatTiedot;
            }
        }

        /// <summary>
        /// The card number comes straight from Jasentunniste, the same value that
        /// JasenkorttiKuvanTeksti prints after the label, so the two parts of the card agree.
        /// </summary>
        public override string JasenkorttiKuvanJasennumero(Taho t)
        {
            return t.Jasentunniste;
        }

        public override string JasenkorttiKuvanTeksti(Taho t)
        {
            // Builds two lines: the full name, then the localized Jasennumero label, a colon and
            // the identifier. For KokoNimi "N", a label "L" and Jasentunniste "7", the result is
            // "N", Environment.NewLine, "L: 7". A null Taho throws NullReferenceException, while a
            // null KokoNimi or Jasentunniste drops out as an empty piece of the concatenation.
            return t.KokoNimi + Environment.NewLine + LanguageManager.Labels.Jasennumero + ": " + t.Jasentunniste;
        }

        public override bool JasenetujenKategoriatListaNakymana => false;

        public override bool PushviestitKaytossa => true;

        public override bool JasentietojenMuokkausKaytossa => true;

        public override Keyboard KayttajatunnuksenNappaimistotyyppi => Keyboard.Numeric;

        public override Keyboard SalasananNappaimistotyyppi => Keyboard.Default;

        public override bool JasenenMatkapuhelinnumeronMuokkausKaytossa => true;

        public override bool JasenenMaavalinnanMuokkausKaytossa => false;

        public override bool ViestitKaytossa => true;

        public override bool KyselytKaytossa => false;

        public override bool KyselyjenTilausKaytossa => false;

        public override bool NaytetaanKayttajanLuottamustoimet => true;

        public override bool NaytetaanLuottamustoimihenkilot => false;

        public override bool YhdistystiedotvalilehtiKaytossa => true;

        public override bool YhdistystiedotKortteinaValilehtiKaytossa => false;

        public override bool NaytaYhdistyksenHenkilotYhteystiedoissa => true;

        public override bool NaytaLuottamustoimihenkilotYhteystiedoissa => true;

        public override bool NaytetaanAnsiomerkit => true;

        public override bool NaytetaanSyntymavuosi => true;

        public override bool EdutJaAlennuksetKaytossa => true;

        public override KaytossaOlevatEdut KaytossaOlevatEdut => KaytossaOlevatEdut.VainJasenedut;

        public override bool YhdistyskohtaisetEdutPaavalikossa => true;

        public override bool ViivakoodiKaytossa => true;

        public override bool ViivakoodiKortinTakana => true;

        public override bool VaihtuvatUutisotsikotPaavalikossa => false;

        public override bool UutisetJaTapahtumatYhdessa => false;

        public override bool UutislohkoEtusivulla => false;

        public override bool HuomiotKaytossa => false;

        public override bool IsAdvancedLogin => true;

        public override bool UseRegisterUserInAdvancedLogin => true;

        public override bool JaaSovellusKaytossa => true;

        public override bool Email2Kaytossa => false;

        /// <summary>
        /// Each call builds a new TyyliasetuksetIxrovel; its colors come from static fields, so
        /// every instance shares one palette.
        /// </summary>
        protected override Tyyliasetukset LuoTyyliasetukset()
        {
            return new TyyliasetuksetIxrovel();
        }

        /// <summary>
        /// Image paths are plain concatenation with Kuvakansio, so that value must already end with
        /// its separator: a folder of "img/" gives "img/jasenkortti.png", while "img" would give
        /// "imgjasenkortti.png".
        /// </summary>
        public override string KuvaJasenkortti => Kuvakansio + "jasenkortti.png";

        public override string KuvaJasenkorttiTakapuoli => Kuvakansio + "jasenkortti_taka.png";

        public override string LoginLogo => Kuvakansio + "loginlogo.png";

        /// <summary>
        /// Not an override; only code that knows the concrete AsetuksetIxrovel type can reach it.
        /// </summary>
        public string KuvaVakuutusLogo => Kuvakansio + "Turva_Logo.png";

        /// <summary>
        /// Hands the base class an Ixrovel page manager; the declared return type stays the shared
        /// KiltaMobiili.AppComponents.PageManager, so callers see only its members through this
        /// call.
        /// </summary>
        protected override KiltaMobiili.AppComponents.PageManager GetPageManager()
        {
            return new Ixrovel.AppComponents.PageManagerIxrovel();
        }

        public override string Sovellusnimi => "Ixrovel";

        public override string TervetuloaTeksti => string.Empty;

        public override string TervetuloaTeksti2 => string.Empty;

        public override bool VaaditaankoPuhelimenLukitus => false;

        public override bool ServerLogoffEnabled => true;

        public override bool NaytaKayttajanAsetuksetToimintovalikossa => false;

        public override bool NotifikaatiotSallittuAsetusKaytossa => true;

        public override bool IlmoittautuminenMuokattavissa => false;

        protected override Tekstiasetukset LuoTekstiasetukset()
        {
            // Builds the text settings that take their strings from LanguageManagerIxrovel; each
            // call returns a new instance with its own lazily filled reference.
            return new TekstiasetuksetIxrovel();
        }
    }

    /// <summary>
    /// Replaces six base texts: five come from the cached CustomContent, and the login field title
    /// comes from Labels.Jasennumero.
    /// </summary>
    public class TekstiasetuksetIxrovel : Tekstiasetukset
    {
        /// <summary>
        /// Filled on first use rather than in a constructor, so creating this object does not touch
        /// the language resource.
        /// </summary>
        private CustomContent _customContent;

        private CustomContent CustomContent
        {
            // Takes the instance that LanguageManagerIxrovel already caches and keeps its own
            // reference to it.
            get { return _customContent ?? (_customContent = LanguageManagerIxrovel.CustomContent); }
        }

        public override string OtsikkoEtusivuOmatTiedot
        {
            get { return CustomContent.OmatTiedot; }
        }

        public override string KuvausEtusivuOmatTiedot
        {
            get { return CustomContent.JasenJaYhteystietoni; }
        }

        public override string EpaonnistunutKirjautuminen
        {
            get { return CustomContent.EpaonnistunutKirjautuminen; }
        }

        public override string KirjautuminenKtOtsikko
        {
            get { return Labels.Jasennumero; }
        }

        public override string JasenyhdistyksetOtsikko
        {
            get { return CustomContent.Paikallisyhdistys; }
        }

        public override string ShareEtusivuJaaSovellusOtsikko
        {
            get { return CustomContent.ShareAppTitle; }
        }
    }

    /// <summary>
    /// The palette fields are static and built once when the type initializes. The overrides only
    /// pick among them, so editing one field recolors every role mapped to it. For example,
    /// IxrovelBlueLight drives button, login button and tab backgrounds, links, login text and
    /// login field borders.
    /// </summary>
    public class TyyliasetuksetIxrovel : Tyyliasetukset
    {
        public static readonly Color IxrovelHarmaa = Color.FromRgb(241, 241, 241);
        public static readonly Color IxrovelBlueLight = Color.FromHex("0139a6");
        public static readonly Color IxrovelBlueDark = Color.FromHex("0539a5");
        public static readonly Color IxrovelBlueBg = Color.FromHex("d0e0ff");
        /// <summary>
        /// The three text greys use equal channels stepping from 0x33 to 0x66 to 0x99, darkest
        /// first. TekstiVari, NewsMenuTekstivari, MainMenuTekstivari and KortinTekstiVari all use
        /// the darkest one.
        /// </summary>
        public static readonly Color IxrovelHarmaaTeksti = Color.FromRgb(0x33, 0x33, 0x33);
        public static readonly Color IxrovelKeskiHarmaaTeksti = Color.FromRgb(0x66, 0x66, 0x66);
        public static readonly Color IxrovelVaaleanHarmaaTeksti = Color.FromRgb(0x99, 0x99, 0x99);
        public static readonly Color IxrovelSoMeLinkkiIconit = Color.FromRgb(100, 100, 100);

        public override bool OnkoKortinNuoliIkoni => true;

        public override bool OnkoLoginTaustavari => true;

        public override bool OnkoLoginTaustakuva => false;

        public override bool OnkoLoginLogo => true;

        public override bool OnkoLoginOtsikkoTeksti => true;

        public override bool OnkoLoginOtsikkoKuva => false;

        public override bool OnkoTervetuloaTeksti => true;

        public override double FontinKokokerroin => 1.1;

        public override Color IkoniVari => IxrovelBlueDark;

        public override Color IkoniVariOmatTiedot => IxrovelBlueDark;

        public override Color NewsMenuIkoniVari => IxrovelBlueDark;

        public override Color SoMeIkoniVari => IxrovelSoMeLinkkiIconit;

        public override Color ListaOtsikkovari => IxrovelVaaleanHarmaaTeksti;

        /// <summary>
        /// Uses the double-component Color constructor instead of a palette field; it gives an
        /// opaque color with red, green and blue at zero.
        /// </summary>
        public override Color ListaAliotsikkovari => new Color(0, 0, 0);

        public override Color TekstiVari => IxrovelHarmaaTeksti;

        public override Color LoginTekstivari => IxrovelBlueLight;

        public override Color PainikeTekstivari => colDefaultValkoinen;

        public override Color LoginPainikeTekstivari => colDefaultValkoinen;

        public override Color MainMenuHeaderTekstivari => IxrovelBlueDark;

        public override Color NewsMenuTekstivari => IxrovelHarmaaTeksti;

        public override Color MainMenuTekstivari => IxrovelHarmaaTeksti;

        public override Color EtusivunTaustavari => IxrovelHarmaa;

        public override Color JasenkortinTaustavari => IxrovelHarmaa;

        public override Color PainikeTaustavari => IxrovelBlueLight;

        public override Color LoginPainikeTaustavari => IxrovelBlueLight;

        public override Color LoginPainikeTaustavariVaalea => IxrovelBlueBg;

        public override Color TabTaustavari => IxrovelBlueLight;

        public override Color LoginTaustavari => colDefaultValkoinen;

        public override Color Taustavari => IxrovelHarmaa;

        public override Color OmatTiedotTaustaVari => colDefaultValkoinen;

        public override Color SyottokenttaTaustavari => colDefaultValkoinen;

        public override Color LoginSyottokenttaTaustavari => colDefaultValkoinen;

        public override Color NewsMenuTaustavari => colDefaultValkoinen;

        public override Color KortinTekstiVari => IxrovelHarmaaTeksti;

        public override Color LoginSyottokenttaReunusvari => IxrovelBlueLight;

        public override Color LinkkiVari => IxrovelBlueLight;

        /// <summary>
        /// Reads the LinkkiVari property, not the palette field, so any change to LinkkiVari,
        /// including an override in a subclass, carries over to login links.
        /// </summary>
        public override Color LoginLinkkiVari => LinkkiVari;
    }
}
