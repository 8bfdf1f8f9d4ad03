/*
 * Supplies the settings for one app configuration: mostly virtual properties with defaults that a
 * concrete subclass overrides, plus abstract members that every subclass must supply. HaeAsetukset
 * uses reflection to find the single non-abstract type in the running Application's assembly whose
 * Konfiguraatioversio attribute matches the static Konfiguraatiotunniste, creates it once and
 * caches it in a static field, so the identifier must be set before the first call. Text settings,
 * style settings and the PageManager are built lazily through protected factory methods that
 * subclasses can replace. MuodostaJasenkortti fills a RelativeLayout by adding the card image
 * first, then a logo and a name label whose constraints refer to that image. The URL and HTML
 * hooks return their input unchanged by default.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace KiltaMobiili.Asetukset
{
    /// <summary>
    /// A concrete subclass without its own identifier inherits "Testi"; the lookup skips this
    /// abstract base itself.
    /// </summary>
    [Konfiguraatioversio("Testi")]
    public abstract class AsetuksetBase
    {
        /// <summary>
        /// Lazily filled caches behind Tyyli, PageManager and Tekstit; each stays null until its
        /// property is first read.
        /// </summary>
        private Tyyliasetukset _tyyli;
        private PageManager _pageManager;
        private Tekstiasetukset _tekstiasetukset;
        public const string Kuvapolku = "KiltaMobiili.Content.";
        
        #region Abstraktit properties

        /// <summary>
        /// Ios-sovelluksen App Center Id
        /// </summary>
        public abstract String AppCenterIosId { get; }

        /// <summary>
        /// Android-sovelluksen App Center Id
        /// </summary>
        public abstract String AppCenterAndroidId { get; }

        public abstract String WebApiUrl { get; }

        /// <summary>
        /// Any non-abstract subclass must implement this and the three abstract properties above,
        /// since HaeAsetukset only instantiates non-abstract types.
        /// </summary>
        public abstract string TapahtumaIlmoUrl();

        #endregion


        #region Abstraktit properties

        /// <summary>
        /// The getter always returns null and the setter discards its value, so a subclass must
        /// override both accessors for an assigned ID to be kept.
        /// </summary>
        public virtual string GoogleAnalyticsTrackingID
        {
            get => null;
            set { }
        }

        public virtual bool AppCenterAnalyticsKaytossa => false;

        /// <summary>
        /// Maksupalveluntarjoaja
        /// </summary>
        public virtual PaymentProvider Maksupalveluntarjoaja => PaymentProvider.none;

        /// <summary>
        /// Read by HaeAsetukset to pick the subclass; changing it after the first successful call
        /// has no effect because the created instance is cached.
        /// </summary>
        public static string Konfiguraatiotunniste { get; set; }

        /// <summary>
        /// Each read allocates a new array, so a caller that modifies the result does not change
        /// what later reads return.
        /// </summary>
        public virtual Kieli[] TuetutKielet =>
            new[] { Kieli.Suomi, Kieli.Ruotsi, Kieli.Englanti };

        /// <summary>
        /// Evaluated on every read; it drives the tab icon defaults below, which are null on every
        /// platform other than iOS.
        /// </summary>
        public static bool PlatformiOS => Device.RuntimePlatform == Device.iOS;

        /// <summary>
        /// EnableOAuthLogin
        /// </summary>
        public virtual bool OAuthLoginInUse => false;

        /// <summary>
        /// GoogleAnalytics in use
        /// </summary>
        public virtual bool OnkoGoogleAnalyticsKaytossa => false;

        /// <summary>
        /// AboutSivu
        /// </summary>
        public virtual bool OnkoAboutSivuKaytossa => false;

        /// <summary>
        /// AdMob id. Lisätään pyynnön ad.adUnitId kenttään. Esim. "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"
        /// </summary>
        public virtual String AdMobId => "";

        /// <summary>
        /// Applen URL sovelluksen latausta varten.
        /// </summary>
        public virtual string ITunesUrl => null;

        /// <summary>
        /// Googlen URL sovelluksen latausta varten.
        /// </summary>
        public virtual string GooglePlayUrl => null;

        public virtual String WindowsStoreUrl => null;

        /// <summary>
        /// Abstrakti kännykän valmistajasta riippumaton URL sovelluksen latausta varten.
        /// </summary>
        public virtual String AbstractedStoreUrl => null;

        public virtual String TietosuojaselosteLinkki => null;

        /// <summary>
        /// A get-only auto property with no initializer, so it is null unless overridden;
        /// SuositteleJasenyyttaKaytossa depends on a subclass providing it.
        /// </summary>
        public virtual String LiittymislomakeUrlSuosittelja { get; }

        public virtual bool LadataanSovelluksenResurssitVerkosta => false;

        public virtual String Sovellusnimi => "Kilta Mobiilijäsenkortti";

        /// <summary>
        /// Expression-bodied, so the label is read from LanguageManager.Labels on each access and
        /// follows whatever labels are loaded at that moment.
        /// </summary>
        [Obsolete("Käytetään jatkossa Tekstiasetukset.KirjautuminenKtOtsikko")]
        public virtual String KirjautumisKtOtsikko => LanguageManager.Labels.Kayttajatunnus;

        [Obsolete("Käytetään jatkossa Tekstiasetukset.KirjautuminenPwOtsikko")]
        public virtual String KirjautumisPwOtsikko => LanguageManager.Labels.Salasana;

        public virtual String KirjautumisenInfoTeksti => LanguageManager.Labels.KirjautumisLomakkeenOhje;

        /// <summary>
        /// Defaults to an empty string, while the second link members below default to null, so
        /// callers checking for null and callers checking for empty see different results.
        /// </summary>
        public virtual String KirjautumisenLinkki => "";

        public virtual String KirjautumisenLinkinTeksti => LanguageManager.Labels.KirjautumisLomakkeenLinkinTeksti;

        public virtual String KirjautumisenInfoTeksti2 => null;

        public virtual String KirjautumisenLinkki2 => null;

        public virtual String KirjautumisenLinkinTeksti2 => null;

        public virtual String OmientietojenPaivitysTeksti => null;

        public virtual String UlkoistenTietojenPaivitysLinkki => null;

        /// <summary>
        /// Joins the label and the app version with one space; for example, a label "Versio" and
        /// version "2.1" give "Versio 2.1".
        /// </summary>
        public virtual String VersionNumber => LanguageManager.Labels.Versionumero + " " + App.AppVersion;

        public virtual Keyboard KayttajatunnuksenNappaimistotyyppi => Keyboard.Default;

        public virtual Keyboard SalasananNappaimistotyyppi => Keyboard.Default;

        public virtual string TervetuloaTeksti => String.Empty;

        public virtual string TervetuloaTeksti2 => String.Empty;

        public virtual string TyhjakenttaMerkki => "-";

        /// <summary>
        /// No initializer and no setter, so the value is null unless a subclass overrides it.
        /// </summary>
        public virtual string SharedSecret { get; }


        /// <summary>
        /// Not virtual and always empty, so KuvakansioTabIkonit is always "TabIcons/" and the
        /// default image paths below are bare file names such as "jasenkortti.png".
        /// </summary>
        public String Kuvakansio => String.Empty;
        public String KuvakansioTabIkonit => $"{Kuvakansio}TabIcons/";

        public virtual String KuvaJasenkortti => $"{Kuvakansio}jasenkortti.png";

        /// <summary>
        /// Reads KuvaJasenkortti instead of copying its default, so a subclass that overrides only
        /// the front image also changes this back image.
        /// </summary>
        public virtual String KuvaJasenkorttiTakapuoli => $"{KuvaJasenkortti}";

        public virtual String KuvaJasenkorttilogo => $"{Kuvakansio}korttilogo.png";

        public virtual String Kayttajakuva => String.Empty;

        public virtual String YhdistysKuva => String.Empty;

        public virtual String LoginKuva => "";

        public virtual String LoginLogo => "";

        public virtual String Taustakuva => "";

        public virtual string LoginOtsikkoKuva => String.Empty;

        public virtual bool IsCaptionsSmallIcon => false;

        public virtual string CaptionsSmallIcon => String.Empty;

        /// <summary>
        /// On iOS this gives "TabIcons/Jasen.png"; the other tab icons follow the same pattern with
        /// their own file names.
        /// </summary>
        public virtual String TabKuvakeUser => PlatformiOS ? $"{KuvakansioTabIkonit}Jasen.png" : null;

        public virtual String TabKuvakeJasenetu => PlatformiOS ? $"{KuvakansioTabIkonit}Jasenetu.png" : null;

        public virtual String TabKuvakeJasenmaksut => PlatformiOS ? $"{KuvakansioTabIkonit}Jasenmaksu.png" : null;

        public virtual String TabKuvakeLinkki => PlatformiOS ? $"{KuvakansioTabIkonit}Linkki.png" : null;

        public virtual String TabKuvakeLuottamustoimi => PlatformiOS ? $"{KuvakansioTabIkonit}Luottamustoimi.png" : null;

        public virtual String TabKuvakeAnsiomerkki => PlatformiOS ? $"{KuvakansioTabIkonit}Ansiomerkki.png" : null;

        public virtual String TabKuvakeTapahtumat => PlatformiOS ? $"{KuvakansioTabIkonit}Tapahtumat.png" : null;

        public virtual String TabKuvakeUutiset => PlatformiOS ? $"{KuvakansioTabIkonit}Uutiset.png" : null;

        public virtual String TabKuvakeYhdistys => PlatformiOS ? $"{KuvakansioTabIkonit}Yhdistys.png" : null;

        public virtual String TabKuvakeYhteystiedot => PlatformiOS ? $"{KuvakansioTabIkonit}Yhteystiedot.png" : null;

        public virtual String TabKuvakeLuvat => PlatformiOS ? $"{KuvakansioTabIkonit}approval.png" : null;

        /// <summary>
        /// An empty array is allocated on each read; a subclass lists sections here to set their
        /// order.
        /// </summary>
        public virtual AppSection[] EtusivuItemOrder => new AppSection[0];

        /// <summary>
        /// Mahdollistaako push-viestien käyttö sovelluksessa
        /// </summary>
        public virtual bool PushviestitKaytossa => true;

        /// <summary>
        /// Mahdollistaako viestien käyttö sovelluksessa
        /// </summary>
        public virtual bool ViestitKaytossa => true;

        /// <summary>
        /// Haetaanko viestit DateTimen avulla (UTC-DateTime)
        /// </summary>
        public virtual bool ViestitHaetaanDatetimella => false;

        /// <summary>
        /// Tuleeko viestit tallentaa/lukea microApp/Server-kautta
        /// </summary>
        public virtual bool ServerNotificationsEnabled => true;

        /// <summary>
        /// Näytetäänkö sovelluksessa Edut & Alennukset
        /// </summary>
        public virtual bool EdutJaAlennuksetKaytossa => true;

        /// <summary>
        /// Jäsenen ei-muokattavat tiedot
        /// </summary>
        public virtual IEnumerable<MuokattavaJasentieto> EiMuokattavatJasentiedot => null;

        /// <summary>
        /// Jäsenen ei-validoitavat tiedot
        /// </summary>
        public virtual IEnumerable<ValidoitavaJasentieto> EiValidoitavatJasentiedot => null;

        /// <summary>
        /// Jäsenen ei pakolliset jäsentiedot
        /// </summary>
        public virtual IEnumerable<Jasentieto> EiPakollinenJasentieto => null;

        /// <summary>
        /// Mahdollistaako Jäsentietojen muokkauksen sovelluksessa
        /// </summary>
        public virtual bool JasentietojenMuokkausKaytossa => true;

        public virtual bool JasenpalveluntarjoajanEdutKaytossa => false;

        public virtual bool JasenenMatkapuhelinnumeronMuokkausKaytossa => false;

        public virtual bool JasenenMaavalinnanMuokkausKaytossa => false;

        /// <summary>
        /// Mahdollistaako Mainosten käytön sovelluksessa
        /// </summary>
        public virtual bool MainoksetKaytossa => false;

        public virtual bool AjastetutHautKaytossa => false;
        public virtual bool KyselytKaytossa => false;

        public virtual bool KyselyjenTilausKaytossa => false;

        /// <summary>
        /// Näytetäänkö käyttäjän luottamustoimet
        /// </summary>
        public virtual bool NaytetaanKayttajanLuottamustoimet => false;

        /// <summary>
        /// Näytetäänkö käyttäjän ansiomerkit
        /// </summary>
        public virtual bool NaytetaanAnsiomerkit => false;

        /// <summary>
        /// Näytetäänkö käyttäjän jäsenmaksut
        /// </summary>
        public virtual bool NaytetaanKayttajanJasenmaksut => false;

        /// <summary>
        /// Näytetäänkö jäsenmaksut päävalikossa
        /// </summary>
        public virtual bool JasenmaksutPaavalikossa => false;

        /// <summary>
        /// Näytetäänkö käyttäjän jäsenmaksuvapautusilmoitukset
        /// </summary>
        public virtual bool NaytetaanJasenmaksuvapautusilmoitus => false;

        /// <summary>
        /// Näytetäänkö luottamustoimihenkilöt
        /// </summary>
        public virtual bool NaytetaanLuottamustoimihenkilot => true;

        public virtual bool PalautelomakeKaytossa => false;

        public virtual bool MateriaalitKaytossa => false;

        public virtual bool JaaSovellusKaytossa => false;

        /// <summary>
        /// Mahdollistaako sovelluksen kautta suositteleminen
        /// Edellyttää että LiittymislomakeUrlSuosittelja määritelmään liittymislomakkeen
        /// </summary>
        public virtual bool SuositteleJasenyyttaKaytossa => false;

        /// <summary>
        /// Mahdollistaako sovelluksen kautta uusien jäsenten liittämisen
        /// </summary>
        public virtual bool LiitaUusiJasenKaytossa => false;

        /// <summary>
        /// Liitetäänkö uuden jäsenen liittymislomake URL tarkistussumma parametrina
        /// </summary>
        public virtual bool TarkistusSummaLiittymislomakeUrl => false;

        /// <summary>
        /// Näytetäänkö Tapahtumat
        /// </summary>
        public virtual bool TapahtumatKaytossa => true;

        /// <summary>
        /// Näytetäänkö Uutiset
        /// </summary>
        public virtual bool UutisetKaytossa => true;

        /// <summary>
        /// Näytetäänkö Uutiset ja Tapahtumat yhdessä
        /// </summary>
        public virtual bool UutisetJaTapahtumatYhdessa => true;

        public virtual bool YhdistyskohtaisetEdutPaavalikossa => false;

        /// <summary>
        /// Näytetäänkö yhdistystiedot-välilehti
        /// </summary>
        public virtual bool YhdistystiedotvalilehtiKaytossa => true;

        /// <summary>
        /// Näytetäänkö yhdistystiedot-kortteina välilehti
        /// </summary>
        public virtual bool YhdistystiedotKortteinaValilehtiKaytossa => false;

        /// <summary>
        /// Millä valikkkotyypillä näytetäänkö edut
        /// </summary>
        public virtual KaytossaOlevatEdut KaytossaOlevatEdut => KaytossaOlevatEdut.LiitonEdut;

        public virtual bool NaytaYhdistyksenHenkilotYhteystiedoissa => false;

        public virtual bool NaytaLuottamustoimihenkilotYhteystiedoissa => false;

        /// <summary>
        /// Näytetäänkö käyttäjän toissijainen sähköposti
        /// </summary>
        public virtual bool Email2Kaytossa => true;

        /// <summary>
        /// Näytetäänkö käyttäjän lankapuhelinnumero
        /// </summary>
        public virtual bool LankapuhelinKaytossa => true;

        /// <summary>
        /// Onko etusivulla uutisiä
        /// </summary>
        public virtual bool VaihtuvatUutisotsikotPaavalikossa => true;

        public virtual bool UutislohkoEtusivulla => false;

        public virtual bool NaytetaanSyntymavuosi => false;

        public virtual bool HuomiotKaytossa => false;

        public virtual bool KielitukiKaytossaJaseneduissa => false;

        /// <summary>
        /// Avataanko uutisten ja tapahtumien lukumoodin listaus (true) vai erillisten sivujen kautta (false)
        /// </summary>
        public virtual bool AvaaUutisetOletuksenaUutisetJaTapahtumatSivulla => false;

        /// <summary>
        /// Mahdollistaako sovellus viivakoodin näyttämisen
        /// </summary>
        public virtual bool ViivakoodiKaytossa => false;

        /// <summary>
        /// Näytetäänkö viivakoodi jäsenkortin takana
        /// </summary>
        public virtual bool ViivakoodiKortinTakana => ViivakoodiKaytossa;

        /// <summary>
        /// Näytetäänkö QRkoodi jäsenkortin takana
        /// </summary>
        public virtual bool QrKoodiKortinTakana => false;

        public virtual bool IsAdvancedLogin => false;

        public virtual bool UseRegisterUserInAdvancedLogin => false;

        public virtual bool VaaditaankoPuhelimenLukitus => false;

        public virtual bool YhdistystenUutisetKaytossa => true;

        public virtual bool ServerLogoffEnabled => true;

        public virtual bool JasenyhdistysOtsikkoOmatTiedotSivulla => false;

        /// <summary>
        /// One of the few settable members; it starts false, and because HaeAsetukset shares one
        /// instance, a value set here is seen by every later caller.
        /// </summary>
        public virtual bool DoCheckLogin { get; set; }

        public Tekstiasetukset Tekstit
        {
            // The first read calls LuoTekstiasetukset and stores the result. If the factory
            // returns null, the ?? falls through again and the factory is called on the next read
            // as well.
            get => _tekstiasetukset ?? (_tekstiasetukset = LuoTekstiasetukset());
        }

        /// <summary>
        /// Override hook for a subclass-specific text settings type; it runs when Tekstit is first
        /// read, not during construction.
        /// </summary>
        protected virtual Tekstiasetukset LuoTekstiasetukset()
        {
            return new Tekstiasetukset();
        }

        protected virtual Tyyliasetukset LuoTyyliasetukset()
        {
            return new Tyyliasetukset();
        }

        public Tyyliasetukset Tyyli
        {
            // Same lazy pattern as Tekstit: LuoTyyliasetukset runs on the first read, and its
            // result is returned by every later read unless it is null.
            get => _tyyli ?? (_tyyli = LuoTyyliasetukset());
        }

        /// <summary>
        /// One instance shared by all callers; it is set only inside HaeAsetukset.
        /// </summary>
        private static AsetuksetBase _asetuksetInstance;

        /// <summary>
        /// The first call resolves and creates the configuration type; every later call returns the
        /// same object, whatever Konfiguraatiotunniste holds by then.
        /// </summary>
        public static AsetuksetBase HaeAsetukset()
        {
            if (_asetuksetInstance == null)
            {
                // Only the assembly of the current Application's runtime type is searched, so
                // Application.Current must already be set. SingleOrDefault returns null when
                // nothing matches and throws InvalidOperationException when two or more
                // non-abstract types match.
                TypeInfo asetukset = Application.Current.GetType().GetTypeInfo().Assembly
                    .DefinedTypes.SingleOrDefault(x => !x.IsAbstract && x.GetCustomAttributes<Konfiguraatioversio>().Any(a => a.VersionEquals(Konfiguraatiotunniste)));
                if (asetukset == null)
                {
                    // The message includes the identifier that was searched for, which may itself
                    // be null if it was never set.
                    throw new InvalidOperationException($"Asetustiedostoa ei ole määritelty konfiguraatiolle '{Konfiguraatiotunniste}'.");
                }

                // Activator.CreateInstance needs a public parameterless constructor on the matched
                // type. If the matched type is not an AsetuksetBase, the cast throws here rather
                // than at lookup.
                _asetuksetInstance = (AsetuksetBase) Activator.CreateInstance(asetukset.AsType());
            }

            return _asetuksetInstance;
        }

        #endregion

        #region Yhdistyskohtaiset asetusten kohteet

        public virtual bool NaytetaanYTunnus => false;

        public virtual bool YhdistysLogotRESTKaytossa => false;

        #endregion

        #region Jäsenkortin asetukset

        /// <summary>
        /// Set by MuodostaJasenkortti to the most recently built card image; it stays null until
        /// that method has run.
        /// </summary>
        public Image JasenkorttiImage { get; set; }

        public virtual double JasenkorttiLogoAlueYlaMarginaali => 0.1;

        public virtual double JasenkorttiLogoAlueAlaMarginaali => 0.1;

        public virtual double JasenkorttiLogojenVasenMarginaali => 0.6;

        public virtual double JasenkorttiLogonLeveys => 0.2;

        public virtual int JasenkorttiKuvanLogojenMaara => 1;

        /// <summary>
        /// Builds two lines: the full name, then the member number label, a colon and
        /// Jasentunniste, for example a name line followed by a line such as "&lt;label&gt;: 1234".
        /// </summary>
        public virtual string JasenkorttiKuvanTeksti(Taho t)
        {
            return $"{t.KokoNimi}{Environment.NewLine}{LanguageManager.Labels.Jasennumero}: {t.Jasentunniste}";
        }

        /// <summary>
        /// A single line with the name and Jasentunniste separated by " | ".
        /// </summary>
        public virtual string JasenkorttiKuvanTekstiTaakse(Taho t)
        {
            return $"{t.KokoNimi} | {t.Jasentunniste}";
        }

        /// <summary>
        /// Returns TahoId as text, not Jasentunniste, which the two text methods above use.
        /// </summary>
        public virtual string JasenkorttiKuvanJasennumero(Taho t)
        {
            return t.TahoId.ToString();
        }

        public virtual string JasenkorttiKuvanNimi(Taho t)
        {
            return t.KokoNimi;
        }

        /// <summary>
        /// Places the card image at the layout's top-left corner with a fixed size computed once at
        /// call time.
        /// </summary>
        public virtual void LisaaKorttikuva(RelativeLayout container, Image imgJasenkortti)
        {
            // With a 360 by 640 screen, the image is 360 / 6 * 5 = 300 wide and 640 / 4 = 160
            // high; later screen changes are not tracked because these are constant constraints.
            container.Children.Add(imgJasenkortti, Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.Constant(UiUtils.GetScreenWidth() / 6 * 5),
                Constraint.Constant(UiUtils.GetScreenHeight() / 4));
        }

        /// <summary>
        /// The logo's constraints are expressions over the card image, so they are re-evaluated at
        /// layout time and follow the card's position and size.
        /// </summary>
        public virtual void LisaaLogo(RelativeLayout container, Image imgJasenkortti)
        {
            Image imgLogo = new Image {Source = ImageSource.FromFile(KuvaJasenkorttilogo)};
            // The logo is offset by a tenth of the card's width and height and sized at a fifth of
            // them; for a 300 by 160 card at the origin, it sits at (30, 16) and is 60 by 32.
            container.Children.Add(imgLogo,
                Constraint.FromExpression(() => imgJasenkortti.X + imgJasenkortti.Width * 0.1),
                Constraint.FromExpression(() => imgJasenkortti.Y + imgJasenkortti.Height * 0.1),
                Constraint.FromExpression(() => imgJasenkortti.Width * 0.2),
                Constraint.FromExpression(() => imgJasenkortti.Height * 0.2));
        }

        /// <summary>
        /// The default adds nothing; a subclass can override it to place association images, and
        /// the count argument can be used to position each one.
        /// </summary>
        public virtual void LisaaYhdistyskuvaJasenkorttiin(RelativeLayout container, Yhdistyskuva kuva, int jarjestyslkm)
        {
            //Dummy
        }

        /// <summary>
        /// The name label uses Tyyli.TekstiVari, so calling this also forces the style settings to
        /// be created.
        /// </summary>
        public virtual void LisaaTeksti(RelativeLayout container, Image imgJasenkortti, Taho t)
        {
            // A Xamarin.Forms element reports a negative Height until it has been laid out, as
            // with the image just created in MuodostaJasenkortti. In that case the default font
            // size is kept; otherwise the size is Height / 15, so a 150-high card gives 10. The
            // size is computed only once and does not change on later layouts.
            var label = imgJasenkortti.Height < 0
                ? new Label {Text = t.KokoNimi, TextColor = Tyyli.TekstiVari}
                : new Label
                {
                    Text = t.KokoNimi, TextColor = Tyyli.TekstiVari,
                    FontSize = imgJasenkortti.Height / 15
                };
            // Only position constraints are given, so the label sizes itself to its text. It
            // starts a fifth of the way across and three quarters of the way down the card.
            container.Children.Add(label,
                Constraint.FromExpression(() => imgJasenkortti.X + imgJasenkortti.Width * 0.2),
                Constraint.FromExpression(() => imgJasenkortti.Y + imgJasenkortti.Height * 0.75));
        }

        /// <summary>
        /// The order matters: the card image must be created and added before the logo and text,
        /// because their constraint expressions and font size read the image's position and size.
        /// </summary>
        public virtual void MuodostaJasenkortti(RelativeLayout container, Taho t)
        {
            var imgJasenkortti = new Image {Aspect = Aspect.AspectFit,
                                            Source = ImageSource.FromFile(KuvaJasenkortti)};
            // Stored before the image is added, so JasenkorttiImage already points to the new
            // image while the add methods run.
            JasenkorttiImage = imgJasenkortti;
            // Each step is virtual, so a subclass can change the placement of one piece without
            // rewriting the rest of the sequence.
            LisaaKorttikuva(container, imgJasenkortti);
            LisaaLogo(container, imgJasenkortti);
            LisaaTeksti(container, imgJasenkortti, t);
        }

        #endregion

        #region URLien ja HTML-sisältöjen määrääminen ja esiprosessointi

        /// <summary>
        /// Muokkaa selaimessa avattavan URLin haluttuun muotoon
        /// </summary>
        public virtual string HandleUrl(String url)
        {
            // The default returns the URL unchanged; a subclass can rewrite it before it is
            // opened.
            return url;
        }

        /// <summary>
        /// Muokkaa selaimessa avattavan URLin haluttuun muotoon
        /// </summary>
        public virtual Task<string> HandleUrlAsync(String url)
        {
            // Task.FromResult returns an already completed task, so awaiting the default adds no
            // asynchronous work.
            return Task.FromResult(url);
        }

        #endregion

        /// <summary>
        /// Created through GetPageManager on the first read and then cached for the life of this
        /// settings instance.
        /// </summary>
        public PageManager PageManager => _pageManager ?? (_pageManager = GetPageManager());

        /// <summary>
        /// Override hook for a subclass-specific PageManager; it runs at most once as long as it
        /// returns a non-null object.
        /// </summary>
        protected virtual PageManager GetPageManager()
        {
            return new PageManager();
        }

        public virtual bool NaytaKayttajanAsetuksetToimintovalikossa => false;

        public virtual bool NotifikaatiotSallittuAsetusKaytossa => false;

        /// <summary>
        /// Näytetäänkö jäsenetujen kategoriat listana. Jos false, niin tullaan näyttämään taulukkona.
        /// </summary>
        public virtual bool JasenetujenKategoriatListaNakymana => true;

        /// <summary>
        /// Sessio kestää <see cref="SessionLength"/> inaktiivisuuden jälkeen
        /// </summary>
        public virtual TimeSpan SessionLength { get; } = new TimeSpan(hours: 0, minutes: 30, seconds: 0);

        /// <summary>
        /// Näytetäänkö jäsenmaksut valikon kentät Alkupvm ja Loppupvm
        /// </summary>
        public virtual bool IsJasenmaksutAlkuJaLoppupvmVisible => true;

        /// <summary>
        /// Jäsenetujen taustalataamisen periodi
        /// </summary>
        public virtual TimeSpan TaustalatuksenPeriodi { get; } = new TimeSpan(hours: 0, minutes: 1, seconds: 0);

        private readonly ValidoitavaJasentieto[] _eiValidoitavatJasentiedot =
        {
            ValidoitavaJasentieto.Email2, ValidoitavaJasentieto.Osoite,
            ValidoitavaJasentieto.Puhelin, ValidoitavaJasentieto.Matkapuhelin
        };

        /// <summary>
        /// Voiko tapahtumaan ilmoittautumista peruuttaa
        /// </summary>
        public virtual bool IlmoittautuminenMuokattavissa => true;

        public virtual bool AloitussivuKaytossa => false;

        public virtual bool JasenTiedotToimintoValikossa => false;

        public virtual bool MahdollistaTapahtumanLisaaminenKalenteriin => false;

        /// <summary>
        /// Get-only with no initializer, so it is null unless a subclass overrides it.
        /// </summary>
        public virtual string WebViewSource { get; }

        /// <summary>
        /// Näytettävän uutislähteen URL
        /// </summary>
        public virtual string UutisetRSSFeedUrl => "https://www.hs.fi/rss/?osastot=kotimaa";

        /// <summary>
        /// Näytettävän tapahtuman URL
        /// </summary>
        public virtual string TapahtumatRSSFeedUrl => null;

        /// <summary>
        /// Tapahtumatiedot rss-syötteenä
        /// </summary>
        public virtual bool TapahtumatRSSFeedina => false;

        /// <summary>
        /// Tapahtumaprovider tapahtumailmoittautumiselle
        /// </summary>
        public virtual TapahtumaIlmoTyyppi TapahtumaIlmoittautumisenTyyppi => TapahtumaIlmoTyyppi.Tapahtumakohtainen;

        /// <summary>
        /// Avataanko tapahtumien verkkosivu suoraan (true) vai listanäkymä (false)
        /// </summary>
        public virtual bool AvataanTapahtumatSuoraanVerkkosivulle => false;

        /// <summary>
        /// Onko tapahtuman lisätiedot HTML-muodossa
        /// </summary>
        public virtual bool TapahtumanLisatiedotHtmlMuodossa => false;

        /// <summary>
        /// Onko tapahtuman kuvaus HTML-muodossa
        /// </summary>
        public virtual bool TapahtumanKuvausHtmlMuodossa => false;

        /// <summary>
        /// Metodi, jolla voi muotoilla tapahtumatietojen lisätiedot ja sisältö HTML-muodossa -kentissä olevat
        /// HTML-tagit haluttaessa oletusarvoisen strippauksen sijaan.
        /// </summary>
        public virtual String MuotoileTapahtumanHtmlSisalto(String content)
        {
            // The default returns the content unchanged; an override receives the HTML fields and
            // returns the text to show.
            return content;
        }

        public virtual bool OnkoAloitusetusivupaluuKaytossa => false;
    }
}
