/*
 * Supplies the Swedish text for the app's labels: every member overrides a string property of
 * Labels with a fixed string, and the class carries the "sv" culture tag that LanguageManager
 * compares with the selected language's Value. When they match, LanguageManager.Labels creates one
 * instance through Activator and caches it until SelectedLanguage changes. LoadResources then
 * reads each string property through the base Labels property info, so these values land in the
 * resource dictionary under keys such as Labels.Aika ("Tid") rather than under this class's name.
 * Values are plain literals, except where ToUpper is applied on every read.
 */
using System;

namespace KiltaMobiili.Language
{
    /// <summary>
    /// The match is an exact, case-sensitive string comparison, so a selected language value of
    /// "SV" or "sv-SE" does not pick this class. If any other Labels subclass in the assembly also
    /// carries "sv", SingleOrDefault throws instead of choosing one. Activator needs a public
    /// parameterless constructor, which the implicit default constructor here provides.
    /// </summary>
    [LanguageResource("sv")]
    public class LabelsSE : Labels
    {
        /// <summary>
        /// The order of these overrides has no effect: LanguageManager finds them by reflection and
        /// keys each value by its property name.
        /// </summary>
        public override string AppCenterNotificationTitle => "App Center";
        public override string Aika => "Tid";
        public override string Alkupvm => "Startdatum";
        public override string AlueellisetEdut => "Lokal förmåner";
        public override string Ammattiosasto => "Fackavdelning";
        public override string Ammattiosastoni => "Min fackavdelning";
        public override string AmmattiosastoniLinkki => "Min fackavdelnings webbsida";
        public override string AnnaPalautetta => "Ge feedback";
        public override string AnnaTilausKoodi => "-- EI KÄÄNNETTY --";
        public override string Ansiomerkit => "Min ärä";
        public override string Asetukset => "Inställningar";
        public override string AvaaKauppa => "-- EI KÄÄNNETTY --";
        public override string AvaaLasku => "Öppna fakturan";
        public override string MaksaLasku => "Betala fakturan";
        public override string AvaaSelaimessa => "Öppna i webbläsaren";
        public override string AvaaViesti => "Öppna";
        public override string BackButton => "Tillbaka";
        public override string Cancel => "Avbryta";
        public override string EdunKayttaminenEpaonnistui => "-- EI KÄÄNNETTY --";
        public override string JasenetuKaytettyLoppuun => "-- EI KÄÄNNETTY --";
        public override string ArvontaanOsallistuminenEpaonnistui => "-- EI KÄÄNNETTY --";
        public override string ArvontaanJoOsallistuttu => "-- EI KÄÄNNETTY --";
        public override string EdutJaAlennukset => "Förmåner och rabatter";
        public override string EiAnsiomerkkitietojaNaytettavissa => "Ingen medaljinformation ska visas";
        public override string EiTietoja => "Ingen information tillgänglig";
        public override string Email => "E-post";
        public override string Email2 => "E-post 2";
        public override string En => "Nej";
        public override string Etunimi => "Förnamn";
        public override string ForwardButton => "Vidare";
        public override string HaeMaksuvapautusta => "Få ett undantagsmeddelande";
        public override string Henkilotunnus => "-- EI KÄÄNNETTY --";
        public override string HetunLoppuosa => "-- EI KÄÄNNETTY --";
        /// <summary>
        /// Messages also declares a Huomio, but dictionary keys are prefixed with the type name, so
        /// Labels.Huomio and Messages.Huomio are stored separately and this value never overwrites
        /// the message one.
        /// </summary>
        public override string Huomio => "Observera";
        public override string Hyvaksy => "Acceptera";
        public override string Hylkaa => "Avvisa";
        public override string IlmoittauduTapahtumaan => "Anmäl";
        public override string IlmoittautuminenPaattyy => "Anmälan avslutas";
        public override string Jaa => "Dela";
        public override string JaaSovellus => "Tipsa din kompis";
        public override string Jarjestaja => "Arrangör";
        public override string JasenetuKategoriat => "Förmånskategorier";
        public override string JasenetuKaytettyFeedbackTitle => "Tack so mycket!";
        public override string Jasenmaksu => "Medlemsavgift";
        public override string JasenmaksujaEiSaatavilla => "Avgifterna inte finns";
        public override string JasenmaksujaiOle => "Du har ingen medlemsbetalningsinformation";
        /// <summary>
        /// This label and the next two end with a colon inside the string itself, so a screen that
        /// shows them in front of a value gets the colon from here and should not add another.
        /// </summary>
        public override string JasenmaksunPvm => "Fakturans datum:";
        public override string JasenmaksunEraPvm => "Förfallodatum:";
        public override string JasenmaksunTila => "Status:";
        public override string JasenmaksunTilaAvoin => "Öppen";
        public override string JasenmaksunTilaHyvaksymatta => "Icke-godkänd";
        public override string JasenmaksunTilaHyvaksytty => "Godkänd";
        public override string Jasenmaksut => "Medlemsavgifter";
        public override string JasenmaksutSelite => "Medlemsavgifter";
        /// <summary>
        /// Unlike the short labels, this is a whole explanatory paragraph in one string with no
        /// line breaks, so any wrapping comes from the control that displays it.
        /// </summary>
        public override string JasenmaksutSelite2 => "I listan nedan hittar du dina medlemsavgifter för i år och föregående år. Med hjälp av medlemsavgiftsräknaren kan du beräkna beloppet av din medlemsavgift och betala den på basis av betalningsuppgifterna eller i nätbanken.";
        public override string Jasennumero => "Medlemsnummer";
        public override string Jasentiedot => "Medlemsuppgifter";
        public override string Jasenyhdistys => "Förening";
        public override string JasenkorttiVuosi => "Medlemskort";
        public override string KalenteriaEiSaatavilla => "-- EI KÄÄNNETTY --";
        public override string KalenteriinEiOikeuksia => "-- EI KÄÄNNETTY --";
        public override string KalenterimerkintaLisatty => "-- EI KÄÄNNETTY --";
        public override string Kasittelyssa => "Väntar på godkännande";
        public override string KategorioitaEiOle => "Inga kategori";
        public override string KaytaEtu => "-- EI KÄÄNNETTY --";
        public override string KaytettyEtu => "-- EI KÄÄNNETTY --";
        public override string KayttajanAsetukset => "Inställningar";
        public override string Kayttajatunnus => "Användarnamn";
        public override string Kayttoohje => "Bruksanvisning";
        public override string KiitosPalautteestasi => "-- EI KÄÄNNETTY --";
        public override string Kirjaudu => "Logga in";
        /// <summary>
        /// Same words as Kirjaudu, but ToUpper runs on every read and returns a new string each
        /// time. The parameterless ToUpper follows the current culture, so the result depends on
        /// device settings: usually "LOGGA IN", but under a Turkish culture the i becomes a dotted
        /// capital İ.
        /// </summary>
        public override string KirjauduSisaan => "Logga in".ToUpper();
        public override string KirjauduAikaisemmallaKoodilla => "Använd kod som prenumereras innan";
        public override string KirjauduUlos => "Logga ut";
        public override string KirjausPvm => "Registrerings datum";
        public override string KirjautumisLomakkeenLinkinTeksti => "Gå till vår hemsida";
        public override string KirjautumisLomakkeenOhje => "Du kan komma åt förbundets sidor via den här länken";
        public override string Klo => "Klockan";
        public override string Koodi => "-- EI KÄÄNNETTY --";
        public override string Kotiosoite => "Hemadress";
        public override string Kuvaus => "Beskrivning";
        /// <summary>
        /// Several property names contain ä or ö (Kyllä, TilauksenKoodiaEiLöydy,
        /// TilausEpäonnistui). The resource keys copy those names exactly, so a lookup spelled with
        /// a or o finds nothing and GetValue returns null.
        /// </summary>
        public override string Kyllä => "Ja";
        public override string LahetaTiedot => "-- EI KÄÄNNETTY --";
        public override string LiityJaseneksi => "Bli medlem";
        public override string Linkit => "Länkar";
        public override string LinkkejaEiOle => "Inga länkar finns";
        public override string LinkkejaEiSaatavilla => "Inga länkar finns";
        public override string LisaaKalenteriin => "-- EI KÄÄNNETTY --";
        public override string Lisatiedot => "Mer information";
        public override string Lisatietoa => "Mer information";
        public override string LueLisaa => "Läs mera";
        public override string Luottamustoimet => "Förtroendeuppdrag";
        public override string Luottamustoimi => "Förtroendeuppdrag";
        public override string LuottamustoimitietojaEiOle => "Du har inga förtroendeuppdrags uppgifter";
        public override string LuottamustoimitietojaEiSaatavilla => "Förtroendeuppdrags uppgifter ei tillgängliga";
        public override string MaaNimi => "Land om annat än Finland";
        public override string Maksettu => "Betald";
        public override string Maksuvapautus => "Befrielsen";
        public override string Materiaalit => "Material";
        public override string Matkapuhelin => "Mobiltelefon";
        public override string Muokkaa => "Redigera";
        public override string MuokkaaIlmoittautumistasi => "Redigera din registrering";
        public override string Myonnetty => "Belönad:";
        /// <summary>
        /// Upper-cased on each read in the same way as KirjauduSisaan, which gives "VISA FAKTURA"
        /// under most cultures.
        /// </summary>
        public override string NaytaLaskutiedosto => "Visa faktura".ToUpper();
        public override string Nimi => "Namn";
        public override string NotifikaatiotSallittu => "Notifikationer tillåtna";
        public override string Ok => "OK";
        public override string OmatTietoni => "Mina uppgifter";
        public override string OmienTietojenMuokkaaminen => "Redigera din egen information";
        public override string Organisaatio => "Organisation";
        public override string Osoite => "Adress";
        public override string Paikka => "Plats";
        public override string Palautelomake => "Feedbackformulär";
        public override string PalautteenSaaja => "återkopplingsmottagare";
        public override string PalaaRekisterointiin => "Redigera registrering";
        public override string Peruuta => "Avbryt";
        public override string Postinumero => "Postnummer";
        public override string Postiosoite => "Postadress";
        public override string Postitoimipaikka => "Postanstalt";
        public override string Puhelin => "Telefonnummer";
        public override string PuhelinLyhenne => "Tel";
        public override string Pvm => "Datum";
        public override string RekisteroityminenInfo => "-- EI KÄÄNNETTY --";
        public override string Rinnakkaisjasenmaksu => "-- EI KÄÄNNETTY --";
        public override string Salasana => "Lösenord";
        public override string SiirryPalveluun => "Gå till Servicen";
        public override string Sisaankirjautuminen => "Logga in";
        public override string Soita => "Ring";
        public override string Sukunimi => "Efternamn";
        public override string Sulje => "-- EI KÄÄNNETTY --";
        public override string Syntymaaika => "Födelsedatum";
        public override string Syntymavuosi => "Födelseår";
        public override string SyotaEmailinaSaamasiKoodi => "-- EI KÄÄNNETTY --";
        public override string SyotaKirjautumiskoodi => "Ange din inloggningskod";
        public override string SyotaTekstiviestinaSaamasiKoodi => "-- EI KÄÄNNETTY --";
        public override string Syyt => "Anledning";
        public override string Tallenna => "Spara";
        /// <summary>
        /// The singular and the plural both map to "Evenemang". They stay separate overrides
        /// because they are read under separate keys (Labels.Tapahtuma and Labels.Tapahtumat), so
        /// each must be edited on its own. The same holds for other same-text pairs, such as
        /// Asetukset and KayttajanAsetukset.
        /// </summary>
        public override string Tapahtuma => "Evenemang";
        public override string Tapahtumat => "Evenemang";
        public override string TapahtumiaEiOle => "Inga evenemang";
        public override string TapahtumiaEiSaatavilla => "Inga evenemang";
        public override string TiedotLahetetty => "-- EI KÄÄNNETTY --";
        public override string TietoaSovelluksesta => "Information om programmet";
        public override string Tilaa => "-- EI KÄÄNNETTY --";
        public override string TilaaEmailiin => "-- EI KÄÄNNETTY --";
        public override string TilaaKysely => "-- EI KÄÄNNETTY --";
        public override string TilaaKyselyitä => "-- EI KÄÄNNETTY --";
        public override string TilaaPuhelimeen => "-- EI KÄÄNNETTY --";
        public override string Tilaatunnus => "-- EI KÄÄNNETTY --";
        public override string Tilaatunnuskoodi => "Kodorder";
        public override string TilatutTilausKoodit => "-- EI KÄÄNNETTY --";
        public override string TilauksenKoodiaEiLöydy => "-- EI KÄÄNNETTY --";
        public override string TilauksenPoistaminenEpäonnistui => "-- EI KÄÄNNETTY --";
        public override string Tilaukset => "-- EI KÄÄNNETTY --";
        public override string TilauksiaEiOle => "-- EI KÄÄNNETTY --";
        public override string TilauksiaEiSaatavilla => "-- EI KÄÄNNETTY --";
        public override string TilausEpäonnistui => "-- EI KÄÄNNETTY --";
        public override string TilausJoTehty => "-- EI KÄÄNNETTY --";
        public override string Tilausohje => "-- EI KÄÄNNETTY --";
        public override string TilausVanhentunut => "-- EI KÄÄNNETTY --";
        public override string ToimintoEpaonnistui => "-- EI KÄÄNNETTY --";
        public override string TunnuskoodinToimitusohje => "-- EI KÄÄNNETTY --";
        public override string TutustuEtuihin => "Bekanta dig med förmånerna";
        public override string Uusi => "ny";
        public override string Uutiset => "Nyheter";
        public override string UutisetJaTapahtumat => "Nyheter och evenemang";
        public override string Uutta => "nya";
        public override string Valinnat => "Val";
        public override string Valitse => "Välja";
        public override string ValitseEtuAlue => "Välja region";
        public override string ValitseMaa => "Väljä";
        public override string ValitseKalenteri => "-- EI KÄÄNNETTY --";
        public override string ValitsePalautteenSaaja => "Välj mottagare";
        public override string ValtakunnallisetEdut => "Nationella förmåner";
        public override string VapautusTyyppi => "Välj skäl för undantag för medlemskapsavgift";
        public override string VerkkoyhteysVaaditaan => "-- EI KÄÄNNETTY --";
        public override string Versionumero => "Versionsnummer";
        public override string ViestiLahetettiinEmailiin => "-- EI KÄÄNNETTY --";
        public override string ViestiLahetettiinNumeroon => "-- EI KÄÄNNETTY --";
        public override string Viestit => "Meddelanden";
        public override string EiTuloksiaLisaaSubtext => "Lägg till nytt eller kom tillbaka senare";
        public override string OsallistuArvontaan => " - EI KÄÄNNETTY -";
        public override string OnneaArvontaan => " - EI KÄÄNNETTY -";
        public override string Virhe => "Fel";
        public override string VirheUrl => "Det gick inte att öppna webbadressen";
        public override string ListausVirhe => "Något gick fel";
        public override string ListausSubtext => "Försök igen senare";
        public override string YhdistyskohtaisetEdut => "Förening förmåner";
        public override string Yhdistystiedot => "Föreningsuppgifter";
        public override string YhdistystiedotLinkki => "-- EI KÄÄNNETTY --";
        public override string Yhteystiedot => "Kontaktuppgifter";
        public override string YhteystietojaEiOle => "Inga kontaktuppgifter finns";
        public override string YhteystietojaEiSaatavilla => "Inga kontaktuppgifter finns";
        public override string YTunnus => "FO-nummer";
        public override string LiitaJasen => "Anslut en ny medlem";
        public override string SuositteleJasenyytta => "Rekommendera medlemskapet!";
        public override string JaaSovellusOtsikko => "Tipsa din kompis";
        public override string SuositteleJasenyyttaOtsikko => "Anslut dig som medlem!";
        /// <summary>
        /// The three payment page headers share one text but are separate properties, one per
        /// header, so changing the wording means editing all three.
        /// </summary>
        public override string PaytrailPageHeader => "Betalning";
        public override string CheckoutPageHeader => "Betalning";
        public override string NordeaConnectPageHeader => "Betalning";
        public override string VapautuksenSyytaEiOleValittu => "EI KÄÄNNETTY";
        public override string VirheVapautuksenPaivissa => "EI KÄÄNNETTY";
        public override string VirheVapautuksenAlkuJaLoppuPvmArvoissa => "EI KÄÄNNETTY";
        public override string TiedotTallennettu => "EI KÄÄNNETTY";
        public override string IconKopioi => "Kopiera \uF0EA";
    }
}
