using Xamarin.Forms;

namespace KiltaMobiili.Asetukset
{
    /// <summary>
    /// Default texts for the app; every member is virtual so a subclass can replace single texts.
    /// Most members read from the language manager on each access, so they follow the language in
    /// use at the time they are read and no value is stored here.
    /// </summary>
    public class Tekstiasetukset
    {
        /// <summary>
        /// Reads the shared labels on every access instead of keeping a copy, so a language change
        /// takes effect without rebuilding this object.
        /// </summary>
        protected KiltaMobiili.Language.Labels Labels { get { return KiltaMobiili.Language.LanguageManager.Labels; } }
        protected KiltaMobiili.Language.Messages Messages { get { return KiltaMobiili.Language.LanguageManager.Messages; } }

        public virtual string KirjautuminenKtOtsikko => Labels.Kayttajatunnus;
        public virtual string KirjautuminenPwOtsikko => Labels.Salasana;
        public virtual string LoginTilaaTunnukset => Labels.Tilaatunnus;

        public virtual string OtsikkoEtusivuOmatTiedot => Labels.OmatTietoni;
        public virtual string OtsikkoEtusivuKaikkiEdut => Labels.EdutJaAlennukset;
        public virtual string OtsikkoEtusivuLiitonEdut => Labels.ValtakunnallisetEdut;
        public virtual string OtsikkoEtusivuYhdistyksenEdut => Labels.YhdistyskohtaisetEdut;
        public virtual string OtsikkoEtusivuUutisetJaTapahtumat => Labels.UutisetJaTapahtumat;
        public virtual string OtsikkoEtusivuUutiset => Labels.Uutiset;
        public virtual string OtsikkoEtusivuJasenmaksut => Labels.Jasenmaksut;
        public virtual string OtsikkoEtusivuTapahtumat => Labels.Tapahtumat;
        public virtual string OtsikkoEtusivuViestit => Labels.Viestit;
        public virtual string OtsikkoEtusivutYhteystiedot => Labels.Yhteystiedot;
        public virtual string OtsikkoEtusivuPalautelomake => Labels.Palautelomake;
        public virtual string OtsikkoEtusivuMateriaalit => Labels.Materiaalit;
        public virtual string OtsikkoEtusivKyselyjenTilaus => Labels.TilaaKysely;

        public virtual string OtsikkoEtusivuSuositteleJasenyytta => Labels.SuositteleJasenyytta;

        public virtual string OtsikkoEtusivuLiitaJasen => Labels.LiitaJasen;
        public virtual string OtsikkoEtusivuJaaSovellus => Labels.JaaSovellus;


        public virtual string KuvausEtusivuOmatTiedot => Messages.JasentietoniMaksuniJaYhteyshenkiloni;
        public virtual string KuvausEtusivuKaikkiEdut => Messages.HyodynnaJasenedutJaAlennukset;
        /// <summary>
        /// Uses the same message as the all-benefits description, so the two tiles show identical
        /// text unless a subclass overrides one.
        /// </summary>
        public virtual string KuvausEtusivuLiitonEdut => Messages.HyodynnaJasenedutJaAlennukset;
        public virtual string KuvausEtusivuYhdistyksenEdut => Messages.TarkasteleYhdistyskohtaisiaEtuja;
        public virtual string KuvausEtusivuUutisetJaTapahtumat => Messages.PysyAjantasallaJaLiityTapahtumiin;
        public virtual string KuvausEtusivuUutiset => Messages.LueUusimmatUutiset;
        public virtual string KuvausEtusivuJasenmaksut => Messages.LaskeJaMaksaJasenmaksut;
        /// <summary>
        /// Shares its message with the news-and-events description.
        /// </summary>
        public virtual string KuvausEtusivuTapahtumat => Messages.PysyAjantasallaJaLiityTapahtumiin;
        public virtual string KuvausEtusivuViestit => Messages.LueSaapuneitaViesteja;
        public virtual string KuvausEtusivuYhteystiedot => Messages.LoydaPalvelunumerommeJaLinkit;
        /// <summary>
        /// Comes from Labels, not Messages, unlike the other descriptions.
        /// </summary>
        public virtual string KuvausEtusivuPalautelomake => Labels.AnnaPalautetta;
        public virtual string KuvausEtusivuMateriaalit => Messages.MateriaalitKuvaus;
        public virtual string KuvausEtusivuKyselyjenTilaus => Messages.TilaaKuvaus;
        public virtual string KuvausEtusivuSuositteleJasenyytta => Messages.SuositteleJasenyyttaKuvaus;
        public virtual string KuvausEtusivuLiitaJasen => Messages.LiitaJasenKuvaus;
        public virtual string KuvausEtusivuJaaSovellus => Messages.JaaSovellusKuvaus;


        public virtual string OmatTiedotTallennettuViesti => Messages.TiedotTallennettu;
        public virtual string OmatTiedotOtsikkoTeksti => Labels.OmatTietoni;

        public virtual string JasenkorttiTiedotLatautuvat => Messages.TiedotLatautuvat;

        public virtual string JasenkorttiJasenkorttiVuosi => Labels.JasenkorttiVuosi;
        public virtual string JasenkorttiEiJasenyyksia => Messages.EiJasenyyksia;

        /// <summary>
        /// The association title wins only when association benefits are on and federation benefits
        /// are off; e.g. (false, true, true) gives the association title even though the regional
        /// flag is set. Otherwise the regional flag gives the regional title, and every other case
        /// falls back to the general title.
        /// </summary>
        public virtual string GetPageTitleJasenedut(bool liitonEdut, bool yhdistystenEdut, bool alueellisetEdut = false)
        {
            if (yhdistystenEdut && !liitonEdut) return OtsikkoEtusivuYhdistyksenEdut;
            if (alueellisetEdut) return Labels.AlueellisetEdut;
            return Labels.EdutJaAlennukset;
        }

        /// <summary>
        /// All flags are ignored here; the same message is returned for every combination, and a
        /// subclass may vary it.
        /// </summary>
        public virtual string GetMsgJasenetujaEiSaatavilla(bool liitonEdut, bool yhdistystenEdut, bool alueEdut = false)
        {
            return Messages.JasenetujaEiSaatavilla;
        }

        public virtual string JasenyhdistyksetOtsikko => Labels.Yhdistystiedot;

        public virtual string YhteystiedotHaettuNolla => Labels.YhteystietojaEiOle;
        public virtual string YhteystiedotHaettuVirhe => Labels.YhteystietojaEiSaatavilla;
        public virtual string YhteystiedotYllapitoTab => Labels.Yhteystiedot;
        public virtual string YhteystiedotLuottamustoimetTab => Labels.Luottamustoimi;
        
        public virtual string YhtestiedotLinkitTab => Labels.Linkit;
        public virtual string JasenyhdistyksetLinkkiOtsikko => Labels.YhdistystiedotLinkki;
        public virtual string Jasenyhdistys => Labels.Jasenyhdistys;

        public virtual string TutustuEtuihinPainike => Labels.TutustuEtuihin;
        public virtual string KaytaEtuPainike => Labels.KaytaEtu;
        public virtual string KaytettyEtuPainike => Labels.KaytettyEtu;
        public virtual string OsallistuArvontaanPainike => Labels.OsallistuArvontaan;

        public virtual string PuhelinOtsikko => Labels.Puhelin;

        public virtual string MatkapuhelinOtsikko => Labels.Matkapuhelin;

        public virtual string TitleJasentiedotEditMaa => Labels.ValitseMaa;

        public virtual string EpaonnistunutKirjautuminen => Messages.EpaonnistunutKirjautuminen;

        public virtual string SiirryPalveluun => Labels.SiirryPalveluun;
        public virtual string LueLisaa => Labels.LueLisaa;
        public virtual string JasenmaksutSelite => Labels.JasenmaksutSelite;
        public virtual string JasenmaksutSelite2 => Labels.JasenmaksutSelite2;

        public virtual string JasenmaksuLaskuriSeliteSuuruus => Messages.JasenmaksunSuuruus;
        public virtual string JasenmaksuLaskuriSeliteJasenmaksu => Messages.PalkansaajanJasenmaksu;
        public virtual string JasenmaksuLaskuriSeliteJasenmaksuAlaraja => Messages.PalkansaajanJasenmaksunAlaraja;
        public virtual string JasenmaksuLaskuriSeliteJasenmaksuYlaraja => Messages.PalkansaajanJasenmaksunYlaraja;
        public virtual string JasenmaksuLaskuriSeliteYrittajaSuuruus => Messages.YrittajaJasenmaksunSuuruus;

        public virtual string EiAnsiomerkkitietojaNaytettavissa => Labels.EiAnsiomerkkitietojaNaytettavissa;
        public virtual string Myonnetty => Labels.Myonnetty;

        public virtual string HetunLoppuosa => Labels.HetunLoppuosa;

        public virtual string ShareEtusivuJaaSovellusOtsikko => Labels.JaaSovellusOtsikko;
        public virtual string ShareEtusivuJaaSovellusTeksti => Messages.JaaSovellusTeksti;

        public virtual string ShareEtusivuSuositteleJasenyysOtsikko => Labels.SuositteleJasenyyttaOtsikko;
        public virtual string ShareEtusivuSuositteleJasenyysTeksti => Messages.SuositteleJasenyysTeksti;
        public virtual string ViestitAvaaViesti => Labels.AvaaViesti;

        public virtual string PaytrailPageHeader => Labels.PaytrailPageHeader;
        public virtual string CheckoutPageHeader => Labels.CheckoutPageHeader;
        public virtual string NordeaConnectPageHeader => Labels.NordeaConnectPageHeader;

        // Ikonit tekstißä
        public virtual string IconEtusivuHuomio => "\uf12a";
        public virtual string IconEtusivuOmatTiedot => "\uf2bb";
        public virtual string IconEtusivuUutisetJaTapahtumat => "\uf1ea";
        public virtual string IconEtusivuUutiset => "\uf1ea";
        public virtual string IconEtusivuTapahtumat => "\uf073";
        public virtual string IconEtusivuJasentiedotteet => "\uf0a1";
        public virtual string IconEtusivuYhteystiedot => "\uf095";
        public virtual string IconEtusivuViestit => "\uf075";
        public virtual string IconEtusivuMateriaalit => "\uf660";
        public virtual string IconEtusivuKaikkiEdut => "\uf4d3";
        public virtual string IconEtusivuLiitonEdut => "\uf4d3";
        public virtual string IconEtusivuYhdistyksenEdut => "\uf663";
        public virtual string IconEtusivuPalauteLomake => "\uf0e0";
        public virtual string IconEtusivuSuositteleJasenyytta => "\uf164";
        public virtual string IconEtusivuLiitaJasen => "\uf234";
        public virtual string IconEtusivuJaaSovellus => "\uf14d";

        public virtual string IconEtusivuVakuutus => "\uf47c";
        /// <summary>
        /// Upper and lower case in the escape give the same character, so this matches
        /// IconEtusivuKaikkiEdut.
        /// </summary>
        public virtual string IconEtusivuJasenmaksu => "\uF4D3";

        public virtual string IconTapahtumat => "\uF073";

        public virtual string IconTapahtumaAika => "\uF017";
        public virtual string IconTapahtumaOsoite => "\uF124";
        public virtual string IconTapahtumaPaikka => "\uF3C5";
        public virtual string IconTapahtumaJarjestaja => "\uF1AD";
        public virtual string IconTapahtumaKuvaus => "\uF036";
        public virtual string IconTapahtumaLisatieto => "\uF036";

        public virtual string IconPaloTapahtuma => "\uF06D";

        public virtual string IconAnsiomerkki => "\uF091";

        public virtual string IconLehdenNimi => "\uF007";
        public virtual string IconLehdenTilauksenAloitus => "\uF1EA";

        public virtual string IconMateriaalitLaji => "\uF07B";
        public virtual string IconMateriaalitMateriaali => "\uF15C";
        public virtual string IconEtusivuKyselyjenTilaus => "\uF0FE";
        /// <summary>
        /// These social icons are in the brand font; in the default font the same code points may
        /// show a different glyph or none.
        /// </summary>
        public virtual string IconYhteystiedotFacebook => "\uF082";
        public virtual string IconYhteystiedotTwitter => "\uF081";
        public virtual string IconYhteystiedotInstagram => "\uF16D";
        public virtual string IconNuoli => "\uf0a9";
        public virtual string IconUlkoinenLinkki => "\uf35d"; // External link
        public virtual string IconOmatTiedotNimi => "\uf007";
        public virtual string IconOmatTiedotOrganisaatio => "\uF007";
        public virtual string IconOmatTiedotTitteli => "\uF007";
        public virtual string IconOmatTiedotJasNro => "\uF09D";
        public virtual string IconOmatTiedotOsoite => "\uf80B";
        public virtual string IconOmatTiedotMaa => "\uf024";
        public virtual string IconOmatTiedotPuhelin => "\uf095";
        public virtual string IconOmatTiedotMatkapuhelin => "\uF3CD";
        public virtual string IconOmatTiedotSahkoposti1 => "\uF0E0";
        public virtual string IconOmatTiedotSahkoposti2 => "\uF0E0";
        public virtual string IconOmatTiedotSyntymavuosi => "\uF1AD";
        public virtual string IconOmatTiedotYtunnus => "\uF275";
        public virtual string IconOmatTiedotJasenyhdistysWww => "\uF0AC";
        public virtual string IconOmatTiedotJasenlaji => "\uF09D";
        public virtual string IconOmattiedotUutiskirje => "\uF0E0";
        public virtual string IconYhdistysTiedotNimi => "\uF80B";
        public virtual string IconYhdistysTiedotJasenlaji => "\uF09D";
        public virtual string IconYhdistysTiedotLiittymispvm => "\uF073";
        public virtual string IconVanhaYhdistysTiedotYhdistys => "\uF1AD";
        public virtual string IconVanhaYhdistysTiedotJasenlaji => "\uF09D";
        public virtual string IconVanhaYhdistysTiedotLisatiedot => "\uF05A";
        public virtual string IconVanhaYhdistysTiedotRooliNimi => "\uF007";
        public virtual string IconVanhaYhdistysTiedotVerkkosivut => "\uF0AC";
        public virtual string IconLuottamustoimetTehtava => "\uF0C0";
        public virtual string IconLuottamustoimetOrganisaatio => "\uF1AD";
        public virtual string IconLuottamustoimetAlkupvm => "\uF073";
        public virtual string IconJasenetuKategoriat => "\uF055";
        public virtual string IconTilaaKyselyPoista => "\uF1F8";
        public virtual string IconPaloTapahtumaItemAdded => "\uf560";
    }
}
