/*
 * Declares every UI text as an abstract read-only string property, so a concrete subclass must
 * supply each one. Code holding a Labels reference reads a text by property name and gets the
 * override of whichever subclass stands behind it. The type carries a LanguageResource attribute
 * whose argument is left as is. One member, IconJasenmaksu, has a fixed body and returns
 * Icons.FileAlt for every subclass, while IconKopioi is left abstract.
 */
using KiltaMobiili.Content;

namespace KiltaMobiili.Language
{
    [LanguageResource("")]
    public abstract class Labels
    {
        /// <summary>
        /// Members are not grouped by kind: English names and Finnish names sit side by side, and
        /// all of them follow the same abstract getter pattern with nothing shared between them.
        /// </summary>
        public abstract string AppCenterNotificationTitle { get; }

        public abstract string Aika { get; }

        public abstract string Alkupvm { get; }

        public abstract string AlueellisetEdut { get; }

        public abstract string Ammattiosasto { get; }

        public abstract string Ammattiosastoni { get; }

        public abstract string AmmattiosastoniLinkki { get; }

        public abstract string AnnaPalautetta { get; }

        public abstract string AnnaTilausKoodi { get; }

        public abstract string Ansiomerkit { get; }

        public abstract string Asetukset { get; }

        public abstract string AvaaKauppa { get; }

        public abstract string AvaaLasku { get; }

        /// <summary>
        /// MaksaLasku and NaytaLaskutiedosto sit out of alphabetical order next to AvaaLasku. Order
        /// has no effect on overriding, so new members can go anywhere in the class.
        /// </summary>
        public abstract string MaksaLasku { get; }

        public abstract string NaytaLaskutiedosto { get; }

        public abstract string AvaaSelaimessa { get; }

        public abstract string AvaaViesti { get; }

        public abstract string BackButton { get; }

        public abstract string Cancel { get; }

        public abstract string EdunKayttaminenEpaonnistui { get; }

        public abstract string JasenetuKaytettyLoppuun { get; }

        public abstract string ArvontaanOsallistuminenEpaonnistui { get; }

        public abstract string ArvontaanJoOsallistuttu { get; }

        public abstract string EdutJaAlennukset { get; }

        public abstract string EiAnsiomerkkitietojaNaytettavissa { get; }

        public abstract string EiTietoja { get; }

        public abstract string Email { get; }

        /// <summary>
        /// Email and Email2 are two independent members. The numeric suffix creates no link between
        /// their values, and each subclass overrides both on its own.
        /// </summary>
        public abstract string Email2 { get; }

        public abstract string En { get; }

        public abstract string Etunimi { get; }

        public abstract string ForwardButton { get; }

        public abstract string HaeMaksuvapautusta { get; }

        public abstract string Henkilotunnus { get; }

        public abstract string HetunLoppuosa { get; }

        public abstract string Huomio { get; }

        public abstract string Hyvaksy { get; }

        public abstract string Hylkaa { get; }

        public abstract string IlmoittauduTapahtumaan { get; }

        public abstract string IlmoittautuminenPaattyy { get; }

        public abstract string Jaa { get; }

        public abstract string JaaSovellus { get; }

        public abstract string Jarjestaja { get; }

        public abstract string JasenetuKategoriat { get; }

        public abstract string JasenetuKaytettyFeedbackTitle { get; }

        public abstract string Jasenmaksu { get; }

        public abstract string JasenmaksujaEiSaatavilla { get; }

        public abstract string JasenmaksujaiOle { get; }

        public abstract string JasenmaksunPvm { get; }

        public abstract string JasenmaksunEraPvm { get; }

        public abstract string JasenmaksunTila { get; }

        /// <summary>
        /// The three JasenmaksunTila members share a prefix, but nothing in this class ties them to
        /// any value or state. Each is simply another text that every subclass must supply.
        /// </summary>
        public abstract string JasenmaksunTilaAvoin { get; }

        public abstract string JasenmaksunTilaHyvaksymatta { get; }

        public abstract string JasenmaksunTilaHyvaksytty { get; }

        public abstract string Jasenmaksut { get; }

        public abstract string JasenmaksutSelite { get; }

        /// <summary>
        /// Like Email2, JasenmaksutSelite2 is a separate member from JasenmaksutSelite and must be
        /// overridden on its own.
        /// </summary>
        public abstract string JasenmaksutSelite2 { get; }
        
        public abstract string Jasennumero { get; }

        public abstract string Jasentiedot { get; }

        public abstract string Jasenyhdistys { get; }

        public abstract string JasenkorttiVuosi { get; }

        public abstract string KalenteriaEiSaatavilla { get; }

        public abstract string KalenteriinEiOikeuksia { get; }

        public abstract string KalenterimerkintaLisatty { get; }

        public abstract string Kasittelyssa { get; }

        public abstract string KategorioitaEiOle { get; }

        public abstract string KaytaEtu { get; }

        public abstract string KaytettyEtu { get; }

        public abstract string KayttajanAsetukset { get; }

        public abstract string Kayttajatunnus { get; }

        public abstract string Kayttoohje { get; }

        public abstract string KiitosPalautteestasi { get; }

        public abstract string Kirjaudu { get; }

        public abstract string KirjauduSisaan { get; }

        public abstract string KirjauduAikaisemmallaKoodilla { get; }

        public abstract string KirjauduUlos { get; }

        public abstract string KirjausPvm { get; }

        public abstract string KirjautumisLomakkeenLinkinTeksti { get; }

        public abstract string KirjautumisLomakkeenOhje { get; }

        public abstract string Klo { get; }

        public abstract string Koodi { get; }

        public abstract string Kotiosoite { get; }

        public abstract string Kuvaus { get; }

        /// <summary>
        /// This identifier contains a non-ASCII letter, which C# allows. An override must spell it
        /// exactly, ä included, or it declares a new member and leaves this one unimplemented.
        /// </summary>
        public abstract string Kyllä { get; }

        public abstract string LahetaTiedot { get; }

        public abstract string LiityJaseneksi { get; }

        public abstract string Linkit { get; }

        public abstract string LinkkejaEiOle { get; }

        public abstract string LinkkejaEiSaatavilla { get; }

        public abstract string LisaaKalenteriin { get; }

        public abstract string Lisatiedot { get; }

        public abstract string Lisatietoa { get; }

        public abstract string LueLisaa { get; }

        public abstract string Luottamustoimet { get; }

        public abstract string Luottamustoimi { get; }

        public abstract string LuottamustoimitietojaEiOle { get; }

        public abstract string LuottamustoimitietojaEiSaatavilla { get; }

        public abstract string MaaNimi { get; }

        public abstract string Maksettu { get; }

        public abstract string Maksuvapautus { get; }

        public abstract string Materiaalit { get; }

        public abstract string Matkapuhelin { get; }

        public abstract string Muokkaa { get; }

        public abstract string MuokkaaIlmoittautumistasi { get; }

        public abstract string Myonnetty { get; }

        public abstract string Nimi { get; }

        public abstract string NotifikaatiotSallittu { get; }

        public abstract string Ok { get; }

        public abstract string OmatTietoni { get; }

        public abstract string OmienTietojenMuokkaaminen { get; }

        public abstract string Organisaatio { get; }

        public abstract string Osoite { get; }

        public abstract string Paikka { get; }

        public abstract string Palautelomake { get; }

        public abstract string PalautteenSaaja { get; }

        public abstract string PalaaRekisterointiin { get; }

        public abstract string Peruuta { get; }

        public abstract string Postinumero { get; }

        public abstract string Postiosoite { get; }

        public abstract string Postitoimipaikka { get; }

        public abstract string Puhelin { get; }

        public abstract string PuhelinLyhenne { get; }

        public abstract string Pvm { get; }

        public abstract string RekisteroityminenInfo { get; }

        public abstract string Rinnakkaisjasenmaksu { get; }

        public abstract string Salasana { get; }

        public abstract string SiirryPalveluun { get; }

        public abstract string Sisaankirjautuminen { get; }

        public abstract string Soita { get; }

        public abstract string Sukunimi { get; }

        public abstract string Sulje { get; }

        public abstract string Syntymaaika { get; }

        public abstract string Syntymavuosi { get; }

        public abstract string SyotaEmailinaSaamasiKoodi { get; }

        public abstract string SyotaKirjautumiskoodi { get; }

        public abstract string SyotaTekstiviestinaSaamasiKoodi { get; }

        public abstract string Syyt { get; }

        public abstract string Tallenna { get; }

        public abstract string Tapahtuma { get; }

        public abstract string Tapahtumat { get; }

        public abstract string TapahtumiaEiOle { get; }

        public abstract string TapahtumiaEiSaatavilla { get; }

        public abstract string TiedotLahetetty { get; }

        public abstract string TietoaSovelluksesta { get; }

        public abstract string Tilaa { get; }

        public abstract string TilaaEmailiin { get; }

        public abstract string TilaaKysely { get; }

        /// <summary>
        /// TilaaKyselyitä and the Tilauksen members that follow also contain non-ASCII letters, so
        /// they need the same exact spelling in every override.
        /// </summary>
        public abstract string TilaaKyselyitä { get; }

        public abstract string TilaaPuhelimeen { get; }

        public abstract string Tilaatunnus { get; }

        public abstract string Tilaatunnuskoodi { get; }

        public abstract string TilatutTilausKoodit { get; }

        public abstract string TilauksenKoodiaEiLöydy { get; }

        public abstract string TilauksenPoistaminenEpäonnistui { get; }

        public abstract string Tilaukset { get; }

        public abstract string TilauksiaEiOle { get; }

        public abstract string TilauksiaEiSaatavilla { get; }

        public abstract string TilausEpäonnistui { get; }

        public abstract string TilausJoTehty { get; }

        public abstract string Tilausohje { get; }

        public abstract string TilausVanhentunut { get; }

        public abstract string ToimintoEpaonnistui { get; }

        public abstract string TunnuskoodinToimitusohje { get; }

        public abstract string TutustuEtuihin { get; }

        public abstract string Uusi { get; }

        public abstract string Uutiset { get; }

        public abstract string UutisetJaTapahtumat { get; }

        public abstract string Uutta { get; }

        public abstract string Valinnat { get; }

        public abstract string Valitse { get; }

        public abstract string ValitseEtuAlue { get; }

        public abstract string ValitseMaa { get; }

        public abstract string ValitseKalenteri { get; }

        public abstract string ValitsePalautteenSaaja { get; }

        public abstract string ValtakunnallisetEdut { get; }

        public abstract string VapautusTyyppi { get; }

        public abstract string VerkkoyhteysVaaditaan { get; }

        public abstract string Versionumero { get; }

        public abstract string ViestiLahetettiinEmailiin { get; }

        public abstract string ViestiLahetettiinNumeroon { get; }

        public abstract string Viestit { get; }

        public abstract string Virhe { get; }

        public abstract string VirheUrl { get; }

        public abstract string ListausVirhe { get; }

        public abstract string ListausSubtext { get; }

        public abstract string EiTuloksiaLisaaSubtext { get; }

        public abstract string OsallistuArvontaan { get; }

        public abstract string OnneaArvontaan { get; }

        public abstract string YhdistyskohtaisetEdut { get; }

        public abstract string Yhdistystiedot { get; }

        public abstract string YhdistystiedotLinkki { get; }

        public abstract string Yhteystiedot { get; }

        public abstract string YhteystietojaEiOle { get; }

        public abstract string YhteystietojaEiSaatavilla { get; }

        public abstract string YTunnus { get; }

        public abstract string LiitaJasen { get; }

        public abstract string SuositteleJasenyytta { get; }

        public abstract string JaaSovellusOtsikko { get; }

        public abstract string SuositteleJasenyyttaOtsikko { get; }

        /// <summary>
        /// These three PageHeader members are ordinary abstract texts like the rest. Each subclass
        /// supplies its own header string for each one.
        /// </summary>
        public abstract string PaytrailPageHeader { get; }

        public abstract string CheckoutPageHeader { get; }

        public abstract string NordeaConnectPageHeader { get; }

        public abstract string VapautuksenSyytaEiOleValittu { get; }

        public abstract string VirheVapautuksenPaivissa { get; }

        public abstract string VirheVapautuksenAlkuJaLoppuPvmArvoissa { get; }

        public abstract string TiedotTallennettu { get; }

        /// <summary>
        /// Unlike IconJasenmaksu below, this icon is abstract, so each subclass chooses its own
        /// value and may return a different icon.
        /// </summary>
        public abstract string IconKopioi { get; }

        /// <summary>
        /// Neither abstract nor virtual, so a subclass can't override it. At most it can hide it
        /// with new, and even then a read through a Labels-typed reference still returns
        /// Icons.FileAlt.
        /// </summary>
        public string IconJasenmaksu
        {
            get
            {
                return Icons.FileAlt;
            }
        }
    }
}
