/*
 * Supplies the display texts and icon strings for the app's screens as a set of overridable
 * properties. Text properties read the current Labels or Messages object from LanguageManager each
 * time they are read, so nothing is cached here and the result follows whatever LanguageManager
 * returns at that moment. Icon properties return values from Icons and are not read through
 * LanguageManager. Every public member is virtual, so a subclass can replace any single string
 * while inheriting the rest. The two methods pick a title or message from flags and can likewise
 * be overridden.
 */
using KiltaMobiili.Content;
using Xamarin.Forms;

namespace KiltaMobiili.Asetukset
{
    public class Tekstiasetukset
    {
        /// <summary>
        /// Re-reads LanguageManager.Labels on every access rather than storing it, so each text
        /// property built on it picks up whichever Labels object is current when that property is
        /// read.
        /// </summary>
        protected KiltaMobiili.Language.Labels Labels { get { return KiltaMobiili.Language.LanguageManager.Labels; } }
        /// <summary>
        /// Works like Labels but for the Messages object; the titles below come from Labels, while
        /// the longer description texts mostly come from Messages.
        /// </summary>
        protected KiltaMobiili.Language.Messages Messages { get { return KiltaMobiili.Language.LanguageManager.Messages; } }

        /// <summary>
        /// Each caption is its own expression-bodied property, so overriding one in a subclass
        /// changes only that caption and leaves the others on their Labels entries.
        /// </summary>
        public virtual string KirjautuminenKtOtsikko => Labels.Kayttajatunnus;
        public virtual string KirjautuminenPwOtsikko => Labels.Salasana;
        public virtual string LoginTilaaTunnukset => Labels.Tilaatunnus;

        /// <summary>
        /// Front-page titles, each read straight from Labels. OmatTiedotOtsikkoTeksti further down
        /// also reads Labels.OmatTietoni directly instead of going through this property, so
        /// overriding one does not change the other.
        /// </summary>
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


        /// <summary>
        /// Front-page descriptions, paired with the titles above by name suffix. KaikkiEdut and
        /// LiitonEdut share one message, and so do UutisetJaTapahtumat and Tapahtumat, so a
        /// subclass that wants the texts in a pair to differ must override one of them.
        /// </summary>
        public virtual string KuvausEtusivuOmatTiedot => Messages.JasentietoniMaksuniJaYhteyshenkiloni;
        public virtual string KuvausEtusivuKaikkiEdut => Messages.HyodynnaJasenedutJaAlennukset;
        public virtual string KuvausEtusivuLiitonEdut => Messages.HyodynnaJasenedutJaAlennukset;
        public virtual string KuvausEtusivuYhdistyksenEdut => Messages.TarkasteleYhdistyskohtaisiaEtuja;
        public virtual string KuvausEtusivuUutisetJaTapahtumat => Messages.PysyAjantasallaJaLiityTapahtumiin;
        public virtual string KuvausEtusivuUutiset => Messages.LueUusimmatUutiset;
        public virtual string KuvausEtusivuJasenmaksut => Messages.LaskeJaMaksaJasenmaksut;
        public virtual string KuvausEtusivuTapahtumat => Messages.PysyAjantasallaJaLiityTapahtumiin;
        public virtual string KuvausEtusivuViestit => Messages.LueSaapuneitaViesteja;
        public virtual string KuvausEtusivuYhteystiedot => Messages.LoydaPalvelunumerommeJaLinkit;
        /// <summary>
        /// Unlike its neighbours, this description is read from Labels rather than Messages.
        /// </summary>
        public virtual string KuvausEtusivuPalautelomake => Labels.AnnaPalautetta;
        public virtual string KuvausEtusivuMateriaalit => Messages.MateriaalitKuvaus;
        public virtual string KuvausEtusivuKyselyjenTilaus => Messages.TilaaKuvaus;
        public virtual string KuvausEtusivuSuositteleJasenyytta => Messages.SuositteleJasenyyttaKuvaus;
        public virtual string KuvausEtusivuLiitaJasen => Messages.LiitaJasenKuvaus;
        public virtual string KuvausEtusivuJaaSovellus => Messages.JaaSovellusKuvaus;


        public virtual string OmatTiedotTallennettuViesti => Messages.TiedotTallennettu;
        public virtual string OmatTiedotOtsikkoTeksti => Labels.OmatTietoni;

        /// <summary>
        /// The Jasenkortti texts mix sources: the loading and empty texts come from Messages, the
        /// year caption from Labels.
        /// </summary>
        public virtual string JasenkorttiTiedotLatautuvat => Messages.TiedotLatautuvat;

        public virtual string JasenkorttiJasenkorttiVuosi => Labels.JasenkorttiVuosi;
        public virtual string JasenkorttiEiJasenyyksia => Messages.EiJasenyyksia;

        /// <summary>
        /// Checks the flags in a fixed order. If yhdistystenEdut is true and liitonEdut false, it
        /// returns the virtual OtsikkoEtusivuYhdistyksenEdut, so an override of that property
        /// applies here too. Otherwise alueellisetEdut chooses between Labels.AlueellisetEdut and
        /// Labels.EdutJaAlennukset. The fallback reads Labels directly, not
        /// OtsikkoEtusivuKaikkiEdut, so overriding that property does not change it. Example:
        /// (true, true, true) fails the first test because liitonEdut is true and yields
        /// AlueellisetEdut; (false, false, false) yields EdutJaAlennukset.
        /// </summary>
        public virtual string GetPageTitleJasenedut(bool liitonEdut, bool yhdistystenEdut, bool alueellisetEdut = false)
        {
            if (yhdistystenEdut && !liitonEdut) return OtsikkoEtusivuYhdistyksenEdut;
            if (alueellisetEdut) return Labels.AlueellisetEdut;
            return Labels.EdutJaAlennukset;
        }

        /// <summary>
        /// The base ignores all three flags and always returns the same message; an override
        /// receives them and can vary the text by flag combination.
        /// </summary>
        public virtual string GetMsgJasenetujaEiSaatavilla(bool liitonEdut, bool yhdistystenEdut, bool alueEdut = false)
        {
            return Messages.JasenetujaEiSaatavilla;
        }

        public virtual string JasenyhdistyksetOtsikko => Labels.Yhdistystiedot;

        /// <summary>
        /// These two properties map to two different Labels entries, so the two fetch outcomes they
        /// name can be shown and overridden separately.
        /// </summary>
        public virtual string YhteystiedotHaettuNolla => Labels.YhteystietojaEiOle;
        public virtual string YhteystiedotHaettuVirhe => Labels.YhteystietojaEiSaatavilla;
        /// <summary>
        /// Reuses the same Labels.Yhteystiedot entry as the front-page title
        /// OtsikkoEtusivutYhteystiedot, but through its own property, so the tab and the title can
        /// diverge in a subclass.
        /// </summary>
        public virtual string YhteystiedotYllapitoTab => Labels.Yhteystiedot;
        public virtual string YhteystiedotLuottamustoimetTab => Labels.Luottamustoimi;
        
        public virtual string YhtestiedotLinkitTab => Labels.Linkit;
        public virtual string JasenyhdistyksetLinkkiOtsikko => Labels.YhdistystiedotLinkki;
        public virtual string Jasenyhdistys => Labels.Jasenyhdistys;

        /// <summary>
        /// The button captions each read a separate Labels entry.
        /// </summary>
        public virtual string TutustuEtuihinPainike => Labels.TutustuEtuihin;
        public virtual string KaytaEtuPainike => Labels.KaytaEtu;
        public virtual string KaytettyEtuPainike => Labels.KaytettyEtu;
        public virtual string OsallistuArvontaanPainike => Labels.OsallistuArvontaan;

        public virtual string PuhelinOtsikko => Labels.Puhelin;

        public virtual string MatkapuhelinOtsikko => Labels.Matkapuhelin;

        public virtual string TitleJasentiedotEditMaa => Labels.ValitseMaa;

        /// <summary>
        /// Read from Messages, unlike the Labels-based captions around it.
        /// </summary>
        public virtual string EpaonnistunutKirjautuminen => Messages.EpaonnistunutKirjautuminen;

        public virtual string SiirryPalveluun => Labels.SiirryPalveluun;
        public virtual string LueLisaa => Labels.LueLisaa;
        public virtual string JasenmaksutSelite => Labels.JasenmaksutSelite;
        public virtual string JasenmaksutSelite2 => Labels.JasenmaksutSelite2;

        /// <summary>
        /// All five JasenmaksuLaskuriSelite texts come from Messages, one entry each.
        /// </summary>
        public virtual string JasenmaksuLaskuriSeliteSuuruus => Messages.JasenmaksunSuuruus;
        public virtual string JasenmaksuLaskuriSeliteJasenmaksu => Messages.PalkansaajanJasenmaksu;
        public virtual string JasenmaksuLaskuriSeliteJasenmaksuAlaraja => Messages.PalkansaajanJasenmaksunAlaraja;
        public virtual string JasenmaksuLaskuriSeliteJasenmaksuYlaraja => Messages.PalkansaajanJasenmaksunYlaraja;
        public virtual string JasenmaksuLaskuriSeliteYrittajaSuuruus => Messages.YrittajaJasenmaksunSuuruus;

        public virtual string EiAnsiomerkkitietojaNaytettavissa => Labels.EiAnsiomerkkitietojaNaytettavissa;
        public virtual string Myonnetty => Labels.Myonnetty;

        public virtual string HetunLoppuosa => Labels.HetunLoppuosa;

        /// <summary>
        /// The share texts come in title and body pairs for each of the two share actions: the
        /// title from Labels and the body from Messages.
        /// </summary>
        public virtual string ShareEtusivuJaaSovellusOtsikko => Labels.JaaSovellusOtsikko;
        public virtual string ShareEtusivuJaaSovellusTeksti => Messages.JaaSovellusTeksti;

        public virtual string ShareEtusivuSuositteleJasenyysOtsikko => Labels.SuositteleJasenyyttaOtsikko;
        public virtual string ShareEtusivuSuositteleJasenyysTeksti => Messages.SuositteleJasenyysTeksti;
        public virtual string ViestitAvaaViesti => Labels.AvaaViesti;

        /// <summary>
        /// Page headers, one Labels entry each.
        /// </summary>
        public virtual string PaytrailPageHeader => Labels.PaytrailPageHeader;
        public virtual string CheckoutPageHeader => Labels.CheckoutPageHeader;
        public virtual string NordeaConnectPageHeader => Labels.NordeaConnectPageHeader;

        // Ikonit tekstißä
        public virtual string IconEtusivuHuomio => Icons.Exclamation;
        /// <summary>
        /// Several keys share one icon but stay separate properties: PiggyBank backs KaikkiEdut,
        /// LiitonEdut and Jasenmaksu, and Newspaper backs UutisetJaTapahtumat and Uutiset, so each
        /// entry can be changed on its own.
        /// </summary>
        public virtual string IconEtusivuOmatTiedot => Icons.AddressCard;
        public virtual string IconEtusivuUutisetJaTapahtumat => Icons.Newspaper;
        public virtual string IconEtusivuUutiset => Icons.Newspaper;
        public virtual string IconEtusivuTapahtumat => Icons.CalendarAlt;
        public virtual string IconEtusivuJasentiedotteet => Icons.Bullhorn;
        public virtual string IconEtusivuYhteystiedot => Icons.Phone;
        public virtual string IconEtusivuViestit => Icons.Comment;
        public virtual string IconEtusivuMateriaalit => Icons.Folders;
        public virtual string IconEtusivuKaikkiEdut => Icons.PiggyBank;
        public virtual string IconEtusivuLiitonEdut => Icons.PiggyBank;
        public virtual string IconEtusivuYhdistyksenEdut => Icons.Giftcard;
        public virtual string IconEtusivuPalauteLomake => Icons.Envelope;
        public virtual string IconEtusivuSuositteleJasenyytta => Icons.ThumbsUp;
        public virtual string IconEtusivuLiitaJasen => Icons.UserPlus;
        public virtual string IconEtusivuJaaSovellus => Icons.Share;

        /// <summary>
        /// IconEtusivuVakuutus has no matching title or description property in this class.
        /// </summary>
        public virtual string IconEtusivuVakuutus => Icons.HandReceiving;
        public virtual string IconEtusivuJasenmaksu => Icons.PiggyBank;

        /// <summary>
        /// Returns the same CalendarAlt value as IconEtusivuTapahtumat but is overridden
        /// independently of it.
        /// </summary>
        public virtual string IconTapahtumat => Icons.CalendarAlt;

        /// <summary>
        /// In the event detail icons, the description and extra-info rows share AlignLeft.
        /// </summary>
        public virtual string IconTapahtumaAika => Icons.Clock;
        public virtual string IconTapahtumaOsoite => Icons.LocationArrow;
        public virtual string IconTapahtumaPaikka => Icons.MapMarkerAlt;
        public virtual string IconTapahtumaJarjestaja => Icons.Building;
        public virtual string IconTapahtumaKuvaus => Icons.AlignLeft;
        public virtual string IconTapahtumaLisatieto => Icons.AlignLeft;

        public virtual string IconPaloTapahtuma => Icons.Fire;

        public virtual string IconAnsiomerkki => Icons.Trophy;

        /// <summary>
        /// IconLehdenNimi uses the same User icon as several own-details rows, and the
        /// subscription-start icon reuses Newspaper.
        /// </summary>
        public virtual string IconLehdenNimi => Icons.User;
        public virtual string IconLehdenTilauksenAloitus => Icons.Newspaper;

        public virtual string IconMateriaalitLaji => Icons.Folder;
        public virtual string IconMateriaalitMateriaali => Icons.FileAlt;
        public virtual string IconEtusivuKyselyjenTilaus => Icons.PlusSquare;
        public virtual string IconYhteystiedotFacebook => Icons.FacebookSquare;
        public virtual string IconYhteystiedotTwitter => Icons.TwitterSquare;
        public virtual string IconYhteystiedotInstagram => Icons.Instagram;
        public virtual string IconNuoli => Icons.ArrowCircleRight;
        public virtual string IconUlkoinenLinkki => Icons.ExternalLinkAlt;
        /// <summary>
        /// Nimi, Organisaatio and Titteli all use User, and both email rows use Envelope, yet each
        /// row is its own property so a single row can be restyled alone.
        /// </summary>
        public virtual string IconOmatTiedotNimi => Icons.User;
        public virtual string IconOmatTiedotOrganisaatio => Icons.User;
        public virtual string IconOmatTiedotTitteli => Icons.User;
        public virtual string IconOmatTiedotJasNro => Icons.CreditCard;
        public virtual string IconOmatTiedotOsoite => Icons.HomeLg;
        public virtual string IconOmatTiedotMaa => Icons.Flag;
        public virtual string IconOmatTiedotPuhelin => Icons.Phone;
        public virtual string IconOmatTiedotMatkapuhelin => Icons.MobileAlt;
        public virtual string IconOmatTiedotSahkoposti1 => Icons.Envelope;
        public virtual string IconOmatTiedotSahkoposti2 => Icons.Envelope;
        public virtual string IconOmatTiedotSyntymavuosi => Icons.Building;
        public virtual string IconOmatTiedotYtunnus => Icons.Industry;
        public virtual string IconOmatTiedotJasenyhdistysWww => Icons.Globe;
        public virtual string IconOmatTiedotJasenlaji => Icons.CreditCard;
        public virtual string IconOmattiedotUutiskirje => Icons.Envelope;
        /// <summary>
        /// The Yhdistys and VanhaYhdistys groups overlap: both use CreditCard for Jasenlaji, and
        /// both use Globe for their web addresses together with IconOmatTiedotJasenyhdistysWww.
        /// </summary>
        public virtual string IconYhdistysTiedotNimi => Icons.HomeLg;
        public virtual string IconYhdistysTiedotJasenlaji => Icons.CreditCard;
        public virtual string IconYhdistysTiedotLiittymispvm => Icons.CalendarAlt;
        public virtual string IconVanhaYhdistysTiedotYhdistys => Icons.Building;
        public virtual string IconVanhaYhdistysTiedotJasenlaji => Icons.CreditCard;
        public virtual string IconVanhaYhdistysTiedotLisatiedot => Icons.InfoCircle;
        public virtual string IconVanhaYhdistysTiedotRooliNimi => Icons.User;
        public virtual string IconVanhaYhdistysTiedotVerkkosivut => Icons.Globe;
        public virtual string IconLuottamustoimetTehtava => Icons.Users;
        public virtual string IconLuottamustoimetOrganisaatio => Icons.Building;
        public virtual string IconLuottamustoimetAlkupvm => Icons.CalendarAlt;
        /// <summary>
        /// The last entries are standalone icons with no text counterparts in this class.
        /// </summary>
        public virtual string IconJasenetuKategoriat => Icons.PlusCircle;
        public virtual string IconTilaaKyselyPoista => Icons.Trash;
        public virtual string IconPaloTapahtumaItemAdded => Icons.CheckDouble;
    }
}
