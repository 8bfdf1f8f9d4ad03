/*
 * Supplies the English text for the app's labels by overriding each property of the Labels base
 * class with an English string. Every property is expression-bodied, so its value is worked out on
 * each read rather than stored in a field. Most properties return a fixed literal. A few build
 * their text at read time: two call ToUpper, and one uses a Unicode escape. The LanguageResource
 * attribute ties the whole set to the code "en", and callers read labels through the base type.
 */
using System;

namespace KiltaMobiili.Language
{
    /// <summary>
    /// The attribute argument is the only place the "en" code appears for this class. If it is
    /// changed, the class is tagged with a different code while the texts stay English.
    /// </summary>
    [LanguageResource("en")]
    public class LabelsEN : Labels
    {
        /// <summary>
        /// Each override has to keep the exact name and string type of its base member. If a name
        /// is removed or misspelled, the override no longer matches a base member and the class
        /// does not compile.
        /// </summary>
        public override string AppCenterNotificationTitle => "App Center";
        /// <summary>
        /// Aika and Klo both read "Time". They are separate properties, so changing one English
        /// text leaves the other unchanged.
        /// </summary>
        public override string Aika => "Time";
        public override string Alkupvm => "Start date";
        public override string AlueellisetEdut => "Local benefits";
        public override string Ammattiosasto => "Branch";
        public override string Ammattiosastoni => "My branch";
        public override string AmmattiosastoniLinkki => "My branch website";
        public override string AnnaPalautetta => "Give feedback";
        public override string AnnaTilausKoodi => "Enter code";
        public override string Ansiomerkit => "My Medals";
        public override string Asetukset => "Settings";
        public override string AvaaKauppa => "Open store";
        public override string AvaaLasku => "Open invoice";
        /// <summary>
        /// MaksaLasku sits among the A-names rather than in alphabetical order. Its position does
        /// not matter, because overrides are matched by name and not by where they appear.
        /// </summary>
        public override string MaksaLasku => "Pay invoice";
        public override string AvaaSelaimessa => "Open in browser";
        public override string AvaaViesti => "Open";
        /// <summary>
        /// BackButton and ForwardButton give short single-word captions. Cancel and Peruuta both
        /// return "Cancel" but can be edited independently.
        /// </summary>
        public override string BackButton => "Back";
        public override string Cancel => "Cancel";
        /// <summary>
        /// The failure texts for using a benefit and for joining a lottery end with a hint to
        /// retry. The text for a benefit that is already used and the text for an existing lottery
        /// entry carry no such hint.
        /// </summary>
        public override string EdunKayttaminenEpaonnistui => "Using benefit failed. Try again later.";
        public override string JasenetuKaytettyLoppuun => "You have already used this benefit";
        public override string ArvontaanOsallistuminenEpaonnistui => "Failed to participate in lottery. Try again later";
        public override string ArvontaanJoOsallistuttu => "You are already participating in this lottery";
        public override string EdutJaAlennukset => "Benefits and discounts";
        public override string EiAnsiomerkkitietojaNaytettavissa => "No Medal information to be shown";
        public override string EiTietoja => "Information not available";
        public override string Email => "Email";
        public override string Email2 => "Email 2";
        /// <summary>
        /// En and Kyllä are the "No" and "Yes" answers. Kyllä contains a non-ASCII letter in its
        /// identifier, and the base member must be spelled the same way.
        /// </summary>
        public override string En => "No";
        public override string Etunimi => "First name";
        public override string ForwardButton => "Forward";
        public override string HaeMaksuvapautusta => "Get an exemption notice";
        public override string Henkilotunnus => "Social Security number";
        public override string HetunLoppuosa => "End part of social security number";
        public override string Huomio => "Note";
        public override string Hyvaksy => "Accept";
        public override string Hylkaa => "Reject";
        public override string IlmoittauduTapahtumaan => "Apply";
        public override string IlmoittautuminenPaattyy => "Registration deadline";
        public override string Jaa => "Share";
        public override string JaaSovellus => "Recommend to a friend";
        public override string Jarjestaja => "Organizer";
        public override string JasenetuKategoriat => "Benefit categories";
        public override string JasenetuKaytettyFeedbackTitle => "Thank you!";
        public override string Jasenmaksu => "Membership fee";
        public override string JasenmaksujaEiSaatavilla => "Membership fees are not available";
        /// <summary>
        /// The literal ends with a trailing space, so the returned text is one character longer
        /// than the visible words. Any layout or comparison that uses the exact string sees that
        /// space.
        /// </summary>
        public override string JasenmaksujaiOle => "You don't have any membership fees ";
        /// <summary>
        /// The colon is part of the returned text for the payment date, due date and status
        /// captions. A value placed after one of these labels therefore follows the colon directly.
        /// </summary>
        public override string JasenmaksunPvm => "Payment date:";
        public override string JasenmaksunEraPvm => "Due date:";
        public override string JasenmaksunTila => "Status:";
        /// <summary>
        /// The three status words for a membership fee are Open, Incomplete and Complete. Each is a
        /// separate property, so each status can be reworded without touching the others.
        /// </summary>
        public override string JasenmaksunTilaAvoin => "Open";
        public override string JasenmaksunTilaHyvaksymatta => "Incomplete";
        public override string JasenmaksunTilaHyvaksytty => "Complete";
        public override string Jasenmaksut => "Membership fees";
        /// <summary>
        /// JasenmaksutSelite repeats the Jasenmaksut text "Membership fees". JasenmaksutSelite2
        /// holds a much longer explanatory paragraph as one single-line literal.
        /// </summary>
        public override string JasenmaksutSelite => "Membership fees";
        public override string JasenmaksutSelite2 => "You can find your paid membership fees of current and previous year from the list below. You can calculate your membership fee with the membership fee calculator and pay it using payment information or through netbank.";
        public override string Jasennumero => "Membership number";
        public override string Jasentiedot => "My profile";
        public override string Jasenyhdistys => "Membership association";
        public override string JasenkorttiVuosi => "Membership card";
        public override string KalenteriaEiSaatavilla => "No calendar available";
        public override string KalenteriinEiOikeuksia => "No rights to access calendar";
        public override string KalenterimerkintaLisatty => "Calendar event added";
        public override string Kasittelyssa => "Pending approval";
        public override string KategorioitaEiOle => "No categories";
        public override string KaytaEtu => "Use benefit";
        public override string KaytettyEtu => "Benefit has been used";
        public override string KayttajanAsetukset => "My settings";
        public override string Kayttajatunnus => "Username";
        public override string Kayttoohje => "User instructions";
        public override string KiitosPalautteestasi => "Thank you for your feedback!";
        public override string Kirjaudu => "Login";
        /// <summary>
        /// ToUpper runs on every read and uses the current culture's casing rules. Under most
        /// cultures "Login" becomes "LOGIN", but under a culture with dotted capital I, such as
        /// Turkish, the "i" becomes a dotted capital. The plain Kirjaudu property returns the
        /// mixed-case "Login".
        /// </summary>
        public override string KirjauduSisaan => "Login".ToUpper();
        public override string KirjauduAikaisemmallaKoodilla => "Use code subscribed before";
        public override string KirjauduUlos => "Log out";
        public override string KirjausPvm => "Registration date";
        /// <summary>
        /// The link text here is the literal "Google". The next property supplies the instruction
        /// sentence that precedes the link on the login form.
        /// </summary>
        public override string KirjautumisLomakkeenLinkinTeksti => "Google";
        public override string KirjautumisLomakkeenOhje => "Link to the union website:";
        /// <summary>
        /// Klo repeats Aika's English text. These two properties, like several other pairs in this
        /// class, collapse to the same English wording while remaining distinct members.
        /// </summary>
        public override string Klo => "Time";
        public override string Koodi => "Code";
        public override string Kotiosoite => "Home address";
        public override string Kuvaus => "Description";
        /// <summary>
        /// Kyllä is the only identifier in this block with a non-ASCII letter. Three later members,
        /// TilauksenKoodiaEiLöydy, TilauksenPoistaminenEpäonnistui and TilausEpäonnistui, also
        /// contain one.
        /// </summary>
        public override string Kyllä => "Yes";
        public override string LahetaTiedot => "Send Information";
        public override string LiityJaseneksi => "Become a member";
        public override string Linkit => "Links";
        public override string LinkkejaEiOle => "No links";
        public override string LinkkejaEiSaatavilla => "Links are not available";
        public override string LisaaKalenteriin => "Add to calendar";
        public override string Lisatiedot => "Additional information";
        public override string Lisatietoa => "Info";
        public override string LueLisaa => "Read more";
        public override string Luottamustoimet => "My positions of responsibility";
        public override string Luottamustoimi => "Position";
        public override string LuottamustoimitietojaEiOle => "You don't have any positions of responsibility";
        public override string LuottamustoimitietojaEiSaatavilla => "Positions of responsibility not available";
        /// <summary>
        /// The country label's text says it only applies when the country is not Finland. The
        /// wording alone carries that condition; the property does not check anything.
        /// </summary>
        public override string MaaNimi => "Country, if other than Finland";
        public override string Maksettu => "Paid";
        public override string Maksuvapautus => "Exemption";
        public override string Materiaalit => "Materials";
        public override string Matkapuhelin => "Mobile phone";
        public override string Muokkaa => "Edit";
        public override string MuokkaaIlmoittautumistasi => "Edit your registration";
        public override string Myonnetty => "Awarded:";
        /// <summary>
        /// As with KirjauduSisaan, the text is uppercased with the current culture on each access.
        /// "Show Invoice" has an "i", so its result also depends on that culture.
        /// </summary>
        public override string NaytaLaskutiedosto => "Show Invoice".ToUpper();
        public override string Nimi => "Name";
        public override string NotifikaatiotSallittu => "Allow notifications";
        public override string Ok => "OK";
        public override string OmatTietoni => "My profile";
        public override string OmienTietojenMuokkaaminen => "Edit profile";
        public override string Organisaatio => "Organization";
        public override string Osoite => "Address";
        public override string Paikka => "Location";
        public override string Palautelomake => "Feedback form";
        /// <summary>
        /// PalautteenSaaja returns "Feedback the recipient". The related ValitsePalautteenSaaja
        /// property returns "Choose the recipient".
        /// </summary>
        public override string PalautteenSaaja => "Feedback the recipient";
        public override string PalaaRekisterointiin => "Edit registration";
        public override string Peruuta => "Cancel";
        public override string Postinumero => "Postal code";
        /// <summary>
        /// Postiosoite and Kotiosoite both return "Home address". Code that needs to tell them
        /// apart must use the property, not the English text.
        /// </summary>
        public override string Postiosoite => "Home address";
        public override string Postitoimipaikka => "City";
        public override string Puhelin => "Telephone";
        public override string PuhelinLyhenne => "Tel.";
        public override string Pvm => "Date";
        public override string RekisteroityminenInfo => "Registration";
        public override string Rinnakkaisjasenmaksu => "Parallel fee";
        public override string Salasana => "Password";
        public override string SiirryPalveluun => "Go to Service";
        public override string Sisaankirjautuminen => "Login";
        public override string Soita => "Call";
        public override string Sukunimi => "Last name";
        public override string Sulje => "Close";
        public override string Syntymaaika => "Date of birth";
        public override string Syntymavuosi => "Year of birth";
        public override string SyotaEmailinaSaamasiKoodi => "Enter the code you received in an Email";
        /// <summary>
        /// SyotaKirjautumiskoodi and SyotaTekstiviestinaSaamasiKoodi return the same SMS prompt.
        /// SyotaEmailinaSaamasiKoodi holds the email variant.
        /// </summary>
        public override string SyotaKirjautumiskoodi => "Enter the code you received in an SMS";
        public override string SyotaTekstiviestinaSaamasiKoodi => "Enter the code you received in an SMS";
        public override string Syyt => "Reasons";
        public override string Tallenna => "Save";
        public override string Tapahtuma => "Event";
        public override string Tapahtumat => "Events";
        public override string TapahtumiaEiOle => "No future events";
        public override string TapahtumiaEiSaatavilla => "Events are not available";
        public override string TiedotLahetetty => "Information submitted";
        public override string TietoaSovelluksesta => "Information about the app";
        public override string Tilaa => "Subscribe";
        public override string TilaaEmailiin => "Order to Email";
        public override string TilaaKysely => "Subscriptions";
        public override string TilaaKyselyitä => "Subscribe surveys and messages";
        public override string TilaaPuhelimeen => "Order to Phone";
        public override string Tilaatunnus => "Get login credentials";
        public override string Tilaatunnuskoodi => "Ordering code";
        /// <summary>
        /// The colon is part of these list headings, like the message-sent texts for email and
        /// number further down.
        /// </summary>
        public override string TilatutTilausKoodit => "Subscribed surveys and messages:";
        public override string TilauksenKoodiaEiLöydy => "No subscription found for this code.";
        public override string TilauksenPoistaminenEpäonnistui => "Subscription deletion failed.";
        public override string Tilaukset => "Subscriptions";
        public override string TilauksiaEiOle => "No subscriptions.";
        public override string TilauksiaEiSaatavilla => "Subscriptions not available.";
        public override string TilausEpäonnistui => "Subscription failed.";
        public override string TilausJoTehty => "You have already subscribed this code.";
        public override string Tilausohje => "If you don't have IDs";
        public override string TilausVanhentunut => "Subscription has expired.";
        public override string ToimintoEpaonnistui => "The operation failed";
        public override string TunnuskoodinToimitusohje => "Enter phone number or email that is saved in your membership details";
        public override string TutustuEtuihin => "Find out about the benefits";
        /// <summary>
        /// Uusi and Uutta both return the lowercase word "new". Unlike most labels here, it is not
        /// capitalised.
        /// </summary>
        public override string Uusi => "new";
        public override string Uutiset => "News";
        public override string UutisetJaTapahtumat => "News and events";
        public override string Uutta => "new";
        public override string Valinnat => "Selections";
        public override string Valitse => "Select";
        public override string ValitseEtuAlue => "Choose area";
        public override string ValitseMaa => "Select country";
        public override string ValitseKalenteri => "Choose calendar";
        public override string ValitsePalautteenSaaja => "Choose the recipient";
        public override string ValtakunnallisetEdut => "Nationwide benefits";
        public override string VapautusTyyppi => "Choose exemption reason";
        public override string VerkkoyhteysVaaditaan => "Network connection is required";
        public override string Versionumero => "Version number";
        /// <summary>
        /// Both message-sent texts end with a colon. The email address or phone number is not
        /// included in the string.
        /// </summary>
        public override string ViestiLahetettiinEmailiin => "The message was sent to Email:";
        public override string ViestiLahetettiinNumeroon => "The message was sent to number:";
        public override string Viestit => "Messages";
        public override string EiTuloksiaLisaaSubtext => "Add new or come back later";
        public override string OsallistuArvontaan => "Participate in the lottery";
        public override string OnneaArvontaan => "Good luck!";
        public override string Virhe => "Error";
        public override string VirheUrl => "There was an error opening the URL";
        public override string ListausVirhe => "Something went wrong";
        public override string ListausSubtext => "Try again later";
        public override string YhdistyskohtaisetEdut => "Association benefits";
        public override string Yhdistystiedot => "My associations";
        public override string YhdistystiedotLinkki => "My associations webpages";
        public override string Yhteystiedot => "Contact information";
        public override string YhteystietojaEiOle => "No contact information";
        public override string YhteystietojaEiSaatavilla => "Contact information is not available";
        public override string YTunnus => "Organization identifier";
        public override string LiitaJasen => "Invite new member";
        public override string SuositteleJasenyytta => "Recommend a membership!";
        public override string JaaSovellusOtsikko => "Share App";
        public override string SuositteleJasenyyttaOtsikko => "Become a member of the union!";
        /// <summary>
        /// The three payment page headers for Paytrail, Checkout and Nordea Connect all read
        /// "Payment". Each is its own property, so one page's heading can change alone.
        /// </summary>
        public override string PaytrailPageHeader => "Payment";
        public override string CheckoutPageHeader => "Payment";
        public override string NordeaConnectPageHeader => "Payment";
        public override string VapautuksenSyytaEiOleValittu => "The reason for the exemption has not been selected";
        /// <summary>
        /// VirheVapautuksenPaivissa covers a missing start or end date.
        /// VirheVapautuksenAlkuJaLoppuPvmArvoissa covers dates that are present but need checking.
        /// </summary>
        public override string VirheVapautuksenPaivissa => "Missing value in start or end date";
        public override string VirheVapautuksenAlkuJaLoppuPvmArvoissa => "Check the values for start and end dates";
        public override string TiedotTallennettu => "Information has been saved";
        /// <summary>
        /// The string is the word "Copy", a space, and the single UTF-16 character given by the
        /// escape. How that character looks depends on the font used to draw it. The escape keeps
        /// the character readable in source; replacing it changes which character the label shows.
        /// </summary>
        public override string IconKopioi => "Copy \uF0EA";
    }
}
