/*
 * Supplies the Finnish text for the app's user-visible labels by overriding string properties of
 * the Labels base class. Override requires those members to be abstract or virtual there, so
 * callers can hold a plain Labels reference and read properties by name while this subclass
 * decides the wording. Nearly every getter returns a fixed literal. A few transform the text each
 * time they are read (upper-casing), carry a string.Format placeholder, or embed an escaped
 * character, and those are noted where they occur. No field or shared state exists, so properties
 * are independent and may be read in any order and any number of times.
 */
using System;

namespace KiltaMobiili.Language
{
    /// <summary>
    /// Tags the class with the language code "fi". The class never reads this value itself, and
    /// attribute arguments can only be read through reflection, so any code choosing a Labels
    /// subclass by language code has to get it that way.
    /// </summary>
    [LanguageResource("fi")]
    public class LabelsFI : Labels
    {
        /// <summary>
        /// Returns the service name unchanged instead of a Finnish phrase, so this title is the
        /// same word that appears in the service's own branding.
        /// </summary>
        public override string AppCenterNotificationTitle { get { return "App Center"; } }
        public override string Aika { get { return "Aika"; } }
        public override string Alkupvm { get { return "Alkupvm"; } }
        public override string AlueellisetEdut { get { return "Alueelliset edut"; } }
        public override string Ammattiosasto { get { return "Ammattiosasto"; } }
        public override string Ammattiosastoni { get { return "Ammattiosastoni"; } }
        public override string AmmattiosastoniLinkki { get { return "Ammattiosastoni nettisivut"; } }
        public override string AnnaPalautetta { get { return "Anna palautetta"; } }
        public override string AnnaTilausKoodi { get { return "Anna koodi"; } }
        public override string Ansiomerkit { get { return "Ansiomerkkini"; } }
        public override string Asetukset { get { return "Asetukset"; } }
        public override string AvaaKauppa { get { return "Avaa kauppa"; } }
        public override string AvaaLasku { get { return "Avaa lasku"; } }
        /// <summary>
        /// Sits between the AvaaSelaimessa and AvaaLasku entries. Placement in this class carries
        /// no meaning, because each override is matched to the base property by name and not by
        /// position.
        /// </summary>
        public override string MaksaLasku { get { return "Maksa lasku"; } }
        public override string AvaaSelaimessa { get { return "Avaa selaimesssa"; } }
        public override string AvaaViesti { get { return "Avaa"; } }
        public override string BackButton { get { return "Takaisin"; } }
        public override string Cancel { get { return "Keskeytä"; } }
        /// <summary>
        /// A complete sentence that includes its own full stop and a retry hint. It is meant to be
        /// shown without extra punctuation, unlike the two "already used" texts nearby, which have
        /// no closing full stop.
        /// </summary>
        public override string EdunKayttaminenEpaonnistui { get { return "Edun käyttäminen ei onnistunut. Kokeile myöhemmin uudelleen."; } }
        public override string JasenetuKaytettyLoppuun { get { return "Olet jo käyttänyt tämän jäsenedun loppuun"; } }
        public override string ArvontaanOsallistuminenEpaonnistui { get { return "Osallistuminen arvontaan epäonnistui. Kokeile myöhemmin uudelleen."; } }
        public override string ArvontaanJoOsallistuttu { get { return "Olet jo osallistunut tähän arvontaan"; } }
        public override string EdutJaAlennukset { get { return "Edut ja alennukset"; } }
        public override string EiAnsiomerkkitietojaNaytettavissa { get { return "Ei ansiomerkkitietoja näytettävissä"; } }
        public override string EiTietoja { get { return "Ei tietoja"; } }
        public override string Email { get { return "Sähköposti"; } }
        public override string Email2 { get { return "Sähköposti 2"; } }
        /// <summary>
        /// Forms an answer pair with Kyllä further down. If one is reworded, the other should be
        /// checked so both buttons of a yes/no prompt still match.
        /// </summary>
        public override string En { get { return "En"; } }
        public override string Etunimi { get { return "Etunimi"; } }
        public override string ForwardButton { get { return "Eteenpäin"; } }
        public override string HaeMaksuvapautusta { get { return "Lisää maksuvapautusilmoitus"; } }
        public override string Henkilotunnus { get { return "Henkilötunnus"; } }
        public override string HetunLoppuosa { get { return "Henkilötunnuksen loppuosa"; } }
        public override string Huomio { get { return "Huomio"; } }
        public override string Hyvaksy { get { return "Hyväksy"; } }
        public override string Hylkaa { get { return "Hylkää"; } }
        public override string IlmoittauduTapahtumaan { get { return "Ilmoittaudu"; } }
        public override string IlmoittautuminenPaattyy { get { return "Ilmoittautuminen päättyy"; } }
        public override string Jaa { get { return "Jaa"; } }
        public override string JaaSovellus { get { return "Vinkkaa kaverille"; } }
        public override string Jarjestaja { get { return "Järjestäjä"; } }
        public override string JasenetuKategoriat { get { return "Jäsenetukategoriat"; } }
        public override string JasenetuKaytettyFeedbackTitle { get { return "Kiitos!"; } }
        public override string Jasenmaksu { get { return "Jäsenmaksu"; } }
        public override string JasenmaksujaEiSaatavilla { get { return "Jäsenmaksutiedot eivät ole saatavilla"; } }
        public override string JasenmaksujaiOle { get { return "Sinulla ei ole jäsenmaksutietoja"; } }
        /// <summary>
        /// This and the next two labels already end with a colon. A value placed beside them on
        /// screen therefore needs no separator from the caller, and adding one there would show a
        /// double colon.
        /// </summary>
        public override string JasenmaksunPvm { get { return "Laskun pvm:"; } }
        public override string JasenmaksunEraPvm { get { return "Eräpäivä:"; } }
        public override string JasenmaksunTila { get { return "Tila:"; } }
        /// <summary>
        /// The three status words that follow are bare nouns or participles with no colon. They are
        /// meant to be the value displayed after the Tila: label above.
        /// </summary>
        public override string JasenmaksunTilaAvoin { get { return "Avoin"; } }
        public override string JasenmaksunTilaHyvaksymatta { get { return "Hyväksymättä"; } }
        public override string JasenmaksunTilaHyvaksytty { get { return "Hyväksytty"; } }
        public override string Jasenmaksut { get { return "Jäsenmaksut"; } }
        /// <summary>
        /// Has the same text as Jasenmaksut. They remain separate overrides, so either can be
        /// reworded without affecting screens that use the other.
        /// </summary>
        public override string JasenmaksutSelite { get { return "Jäsenmaksut"; } }
        /// <summary>
        /// A multi-sentence explanatory paragraph, the longest text here. Its wording refers to a
        /// fee calculator and to paying by payment details or online bank, so changes to those
        /// features may require this text to be revised.
        /// </summary>
        public override string JasenmaksutSelite2 { get { return "Alla olevasta listasta löydät kuluvan ja edellisen vuoden jäsenmaksusi. Jäsenmaksulaskurin avulla voit laskea jäsenmaksusi suuruuden ja maksaa sen maksutietojen tai verkkopankin avulla."; } }
        public override string Jasennumero { get { return "Jäsennumero"; } }
        /// <summary>
        /// Has the same text as OmatTietoni further down. They are kept as two properties so each
        /// screen's heading can change on its own.
        /// </summary>
        public override string Jasentiedot { get { return "Omat tietoni"; } }
        public override string Jasenyhdistys { get { return "Jäsenyhdistys"; } }
        public override string JasenkorttiVuosi { get { return "Jäsenkortti"; } }
        public override string KalenteriaEiSaatavilla { get { return "Kalenteria ei saatavilla"; } }
        public override string KalenteriinEiOikeuksia { get { return "Ei oikeuksia käsitellä kalenteria"; } }
        public override string KalenterimerkintaLisatty { get { return "Kalenterimerkintä lisätty"; } }
        public override string Kasittelyssa { get { return "Käsittelyssä"; } }
        public override string KategorioitaEiOle { get { return "Ei kategorioita"; } }
        public override string KaytaEtu { get { return "Käytä tarjous"; } }
        /// <summary>
        /// Contains a {0} placeholder and is meant to be passed to string.Format with one argument.
        /// For example, string.Format(KaytettyEtu, "X") yields "Tarjous käytetty X". Displaying it
        /// without formatting would show the literal braces.
        /// </summary>
        public override string KaytettyEtu { get { return "Tarjous käytetty {0}"; } }
        public override string KayttajanAsetukset { get { return "Omat asetukset"; } }
        public override string Kayttajatunnus { get { return "Käyttäjätunnus"; } }
        public override string Kayttoohje { get { return "Käyttöohje"; } }
        public override string KiitosPalautteestasi { get { return "Kiitos palautteestasi!"; } }
        public override string Kirjaudu { get { return "Kirjaudu"; } }
        /// <summary>
        /// Upper-cases the text on every read instead of storing a capitalised literal, so each
        /// call allocates a new string. ToUpper with no argument uses the current culture. Under a
        /// Turkish culture the i in "Kirjaudu" would become a dotted capital İ instead of I, while
        /// ä maps to Ä in common cultures.
        /// </summary>
        public override string KirjauduSisaan { get { return "Kirjaudu Sisään".ToUpper(); } }
        public override string KirjauduAikaisemmallaKoodilla { get { return "Kirjaudu aiemmin saamallasi koodilla"; } }
        public override string KirjauduUlos { get { return "Kirjaudu ulos"; } }
        public override string KirjausPvm { get { return "Kirjauspvm"; } }
        public override string KirjautumisLomakkeenLinkinTeksti { get { return "Siirry verkkosivullemme"; } }
        public override string KirjautumisLomakkeenOhje { get { return "Liiton sivulle pääset tästä linkistä:"; } }
        public override string Klo { get { return "Klo"; } }
        public override string Koodi { get { return "Koodi"; } }
        public override string Kotiosoite { get { return "Kotiosoite"; } }
        public override string Kuvaus { get { return "Kuvaus"; } }
        /// <summary>
        /// The identifier itself contains ä, which C# allows in names. Callers must spell the
        /// property with that letter.
        /// </summary>
        public override string Kyllä { get { return "Kyllä"; } }
        public override string LahetaTiedot { get { return "Lähetä tiedot"; } }
        public override string LiityJaseneksi { get { return "Liity jäseneksi"; } }
        public override string Linkit { get { return "Linkit"; } }
        public override string LinkkejaEiOle { get { return "Ei linkkejä"; } }
        public override string LinkkejaEiSaatavilla { get { return "Linkkejä ei ole saatavilla"; } }
        public override string LisaaKalenteriin { get { return "Lisää kalenteriin"; } }
        public override string Lisatiedot { get { return "Lisätiedot"; } }
        public override string Lisatietoa { get { return "Lisätietoa"; } }
        public override string LueLisaa { get { return "Lue lisää"; } }
        public override string Luottamustoimet { get { return "Luottamustoimeni"; } }
        public override string Luottamustoimi { get { return "Luottamustoimi"; } }
        public override string LuottamustoimitietojaEiOle { get { return "Sinulla ei ole luottamustoimia"; } }
        public override string LuottamustoimitietojaEiSaatavilla { get { return "Luottamustoimitiedot eivät ole saatavilla"; } }
        public override string MaaNimi { get { return "Maa, jos muu kuin Suomi"; } }
        public override string Maksettu { get { return "Maksettu"; } }
        public override string Maksuvapautus { get { return "Maksuvapautus"; } }
        public override string Materiaalit { get { return "Materiaalit"; } }
        public override string Matkapuhelin { get { return "Matkapuhelin"; } }
        public override string Muokkaa { get { return "Muokkaa"; } }
        public override string MuokkaaIlmoittautumistasi { get { return "Muokkaa ilmoittautumistasi"; } }
        public override string Myonnetty { get { return "Myönnetty:"; } }
        /// <summary>
        /// Uses the same per-read, culture-dependent ToUpper as the login button label, so both
        /// button texts appear in capitals through the same mechanism.
        /// </summary>
        public override string NaytaLaskutiedosto { get { return "Näytä lasku".ToUpper(); } }
        public override string Nimi { get { return "Nimi"; } }
        public override string NotifikaatiotSallittu { get { return "Notifikaatiot sallittu"; } }
        public override string Ok { get { return "Ok"; } }
        public override string OmatTietoni { get { return "Omat tietoni"; } }
        public override string OmienTietojenMuokkaaminen { get { return "Omien tietojen muokkaaminen"; } }
        public override string Organisaatio { get { return "Organisaatio"; } }
        public override string Osoite { get { return "Osoite"; } }
        public override string Paikka { get { return "Paikka"; } }
        public override string Palautelomake { get { return "Palautelomake"; } }
        public override string PalautteenSaaja { get { return "Palautteen saaja"; } }
        public override string PalaaRekisterointiin { get { return "Palaa muokkaamaan rekisteröitymistä"; } }
        public override string Peruuta { get { return "Peruuta"; } }
        public override string Postinumero { get { return "Postinumero"; } }
        public override string Postiosoite { get { return "Postiosoite"; } }
        public override string Postitoimipaikka { get { return "Postitoimipaikka"; } }
        public override string Puhelin { get { return "Puhelin"; } }
        public override string PuhelinLyhenne { get { return "Puh."; } }
        public override string Pvm { get { return "Pvm"; } }
        public override string RekisteroityminenInfo { get { return "Rekisteröityminen"; } }
        public override string Rinnakkaisjasenmaksu { get { return "Rinnakkaisjäsenmaksu:"; } }
        public override string Salasana { get { return "Salasana"; } }
        public override string SiirryPalveluun { get { return "Siirry palveluun"; } }
        public override string Sisaankirjautuminen { get { return "Sisäänkirjautuminen"; } }
        public override string Soita { get { return "Soita"; } }
        public override string Sukunimi { get { return "Sukunimi"; } }
        public override string Sulje { get { return "Sulje"; } }
        public override string Syntymaaika { get { return "Syntymäaika"; } }
        public override string Syntymavuosi { get { return "Syntymävuosi"; } }
        /// <summary>
        /// This prompt and the two after it ask for the login code. They differ by how the code
        /// arrived (email, unspecified, or text message), so the caller picks the one that matches
        /// the delivery channel.
        /// </summary>
        public override string SyotaEmailinaSaamasiKoodi { get { return "Syötä sähköpostiisi lähetetty koodi"; } }
        public override string SyotaKirjautumiskoodi { get { return "Syötä kirjautumiskoodi"; } }
        public override string SyotaTekstiviestinaSaamasiKoodi { get { return "Syötä tekstiviestinä saamasi kirjautumiskoodi"; } }
        public override string Syyt { get { return "Syyt"; } }
        public override string Tallenna { get { return "Tallenna"; } }
        public override string Tapahtuma { get { return "Tapahtuma"; } }
        public override string Tapahtumat { get { return "Tapahtumat"; } }
        public override string TapahtumiaEiOle { get { return "Ei tulevia tapahtumia"; } }
        public override string TapahtumiaEiSaatavilla { get { return "Tapahtumia ei ole saatavilla"; } }
        public override string TiedotLahetetty { get { return "Palaute lähetetty"; } }
        public override string TietoaSovelluksesta { get { return "Tietoa sovelluksesta"; } }
        public override string Tilaa { get { return "Tilaa"; } }
        public override string TilaaEmailiin { get { return "Tilaa sähköpostiin"; } }
        /// <summary>
        /// Has the same text as Tilaukset below, even though the two are separate properties.
        /// </summary>
        public override string TilaaKysely { get { return "Tilaukset"; } }
        public override string TilaaKyselyitä { get { return "Tilaa kyselyitä ja viestejä"; } }
        public override string TilaaPuhelimeen { get { return "Tilaa puhelimeen"; } }
        public override string Tilaatunnus { get { return "Tilaa kirjautumistunnukset"; } }
        public override string Tilaatunnuskoodi { get { return "Tunnuskoodin tilaus"; } }
        public override string TilatutTilausKoodit { get { return "Tilatut kyselyt ja viestit:"; } }
        /// <summary>
        /// These identifiers, like the two that follow, use ö and ä in their names. Renaming the
        /// base properties to ASCII would require matching renames here, or the overrides would no
        /// longer compile.
        /// </summary>
        public override string TilauksenKoodiaEiLöydy { get { return "Koodille ei löydy tilausta."; } }
        public override string TilauksenPoistaminenEpäonnistui { get { return "Tilauksen poistaminen epäonnistui."; } }
        public override string Tilaukset { get { return "Tilaukset"; } }
        public override string TilauksiaEiOle { get { return "Et ole vielä tehnyt tilauksia."; } }
        public override string TilauksiaEiSaatavilla { get { return "Tilauksia ei saatavilla."; } }
        public override string TilausEpäonnistui { get { return "Tilaus epäonnistui."; } }
        public override string TilausJoTehty { get { return "Olet jo tilannut tämän koodin."; } }
        public override string Tilausohje { get { return "Jos sinulla ei ole tunnuksia"; } }
        public override string TilausVanhentunut { get { return "Tilaus on vanhentunut."; } }
        public override string ToimintoEpaonnistui { get { return "Toiminto epäonnistui."; } }
        /// <summary>
        /// Tells the user to enter either a mobile number or an email address that is already
        /// stored in their member data. The caller's field must therefore accept both forms.
        /// </summary>
        public override string TunnuskoodinToimitusohje { get { return "Syötä jäsentietoihisi tallennettu matkapuhelinnumero tai sähköpostiosoite"; } }
        public override string TutustuEtuihin { get { return "Tutustu etuihin"; } }
        /// <summary>
        /// Starts with a lower-case letter, as does Uutta a few lines down, unlike nearly all other
        /// labels. No capitalisation is applied here, so a caller wanting a capital must add it.
        /// </summary>
        public override string Uusi { get { return "uusi"; } }
        public override string Uutiset { get { return "Uutiset"; } }
        public override string UutisetJaTapahtumat { get { return "Uutiset ja tapahtumat"; } }
        public override string Uutta { get { return "uutta"; } }
        public override string Valinnat { get { return "Valinnat"; } }
        public override string Valitse { get { return "Valitse"; } }
        public override string ValitseEtuAlue { get { return "Valitse alue"; } }
        /// <summary>
        /// Returns the same word as Valitse just above. It is a separate property, so the country
        /// picker's prompt can diverge from the generic one.
        /// </summary>
        public override string ValitseMaa { get { return "Valitse"; } }
        public override string ValitseKalenteri { get { return "Valitse kalenteri"; } }
        public override string ValitsePalautteenSaaja { get { return "Valitse saaja"; } }
        public override string ValtakunnallisetEdut { get { return "Valtakunnalliset edut"; } }
        public override string VapautusTyyppi { get { return "Valitse jäsenmaksuvapautuksen syy"; } }
        public override string VerkkoyhteysVaaditaan { get { return "Verkkoyhteys vaaditaan"; } }
        public override string Versionumero { get { return "Versionumero"; } }
        /// <summary>
        /// This label and the next end with a colon so that the email address or phone number the
        /// message went to can follow directly.
        /// </summary>
        public override string ViestiLahetettiinEmailiin { get { return "Viesti lähetettiin sähköpostiosoitteeseen:"; } }
        public override string ViestiLahetettiinNumeroon { get { return "Viesti lähetettiin numeroon:"; } }
        public override string Viestit { get { return "Viestit"; } }
        public override string Virhe { get { return "Virhe"; } }
        public override string VirheUrl { get { return "URLia avatessa tapahtui virhe"; } }
        /// <summary>
        /// A generic failure heading, paired with ListausSubtext just below, which gives the retry
        /// hint shown under it.
        /// </summary>
        public override string ListausVirhe { get { return "Jokin meni pieleen"; } }
        public override string ListausSubtext { get { return "Kokeile myöhemmin uudelleen"; } }
        /// <summary>
        /// Subtext for an empty result, inviting the user to add something or come back later.
        /// Unlike ListausSubtext, it is not about an error.
        /// </summary>
        public override string EiTuloksiaLisaaSubtext { get { return "Lisää uusi tai palaa myöhemmin uudelleen"; } }
        public override string OsallistuArvontaan { get { return "Osallistu arvontaan"; } }
        public override string OnneaArvontaan { get { return "Onnea arvontaan"; } }
        public override string YhdistyskohtaisetEdut { get { return "Yhdistyskohtaiset edut"; } }
        public override string Yhdistystiedot { get { return "Jäsenyhdistykseni"; } }
        public override string YhdistystiedotLinkki { get { return "Jäsenyhdistykseni nettisivut"; } }
        public override string Yhteystiedot { get { return "Yhteystiedot"; } }
        public override string YhteystietojaEiOle { get { return "Ei yhteystietoja"; } }
        public override string YhteystietojaEiSaatavilla { get { return "Yhteystietoja ei ole saatavilla"; } }
        public override string YTunnus { get { return "Y-tunnus"; } }
        public override string LiitaJasen { get { return "Liitä uusi jäsen"; } }
        public override string SuositteleJasenyytta { get { return "Suosittele jäsenyyttä!"; } }
        /// <summary>
        /// Title counterpart of JaaSovellus. That property holds the button wording, while this one
        /// holds the heading for the sharing view.
        /// </summary>
        public override string JaaSovellusOtsikko{ get { return "Jaa sovellus"; } }
        public override string SuositteleJasenyyttaOtsikko { get { return "Liity jäseneksi!"; } }
        /// <summary>
        /// This and the next two payment page headers all return the same word. Each page reads its
        /// own property, so a single header can be changed without touching the others.
        /// </summary>
        public override string PaytrailPageHeader { get { return "Maksu"; } }
        public override string CheckoutPageHeader { get { return "Maksu"; } }
        public override string NordeaConnectPageHeader { get { return "Maksu"; } }
        /// <summary>
        /// The validation message for a missing exemption reason. The two that follow cover a
        /// missing start or end date and start/end values that need checking.
        /// </summary>
        public override string VapautuksenSyytaEiOleValittu { get { return "Vapautuksen syytä ei ole valittu"; } }
        public override string VirheVapautuksenPaivissa { get { return "Alku- tai loppupäivästä puuttuu arvo"; } }
        public override string VirheVapautuksenAlkuJaLoppuPvmArvoissa { get { return "Tarkasta alku- ja loppupäivämäärien arvot"; } }
        public override string TiedotTallennettu { get { return "Tiedot tallennettu"; } }
        public override string IconKopioi { get { return "Kopioi \uF0EA"; } }
    }
}
