/*
 * Provides Finnish wording for the app's messages, overriding the same Messages properties as the
 * English class, tagged with the language code "fi". Every property is an expression-bodied getter
 * re-evaluated on each read. Each returns a literal, except the two navigation labels, which
 * uppercase a literal at read time. Placeholders such as {0} and {1} are filled by formatting at
 * display time. Because the Finnish sentences put them in different positions than the English
 * ones, values have to go through those placeholders. Members are ordered differently from the
 * English class, so match the two by name.
 */
using System;

namespace KiltaMobiili.Language
{
    /// <summary>
    /// Tags this class with the language code "fi", the counterpart of the "en" tag on the English
    /// class.
    /// </summary>
    [LanguageResourceAttribute("fi")]
    public class MessagesFI : Messages
    {
        /// <summary>
        /// Every member overrides a Messages property. Leaving one out here compiles only if
        /// Messages gives that property a non-abstract body, and in that case the base value would
        /// be returned for Finnish.
        /// </summary>
        public override string AppCenterNotificationMessage => "Hyväksy seuranta";
        public override string AnnatkoLuvanSeuraamiselle => "Suostutko, että keräämme sovelluksen käytöstä tietoja, joita ei voida yhdistää yksittäiseen käyttäjään?";
        public override string EiJasenyyksia => "Ei jäsenyyksiä.";
        public override string EiLehtitilauksia => "Sinulla ei ole yhtään lehtitilausta";
        /// <summary>
        /// As in English, {0} is attached to a hyphenated suffix, and a double newline leaves a
        /// blank line before the question about the store.
        /// </summary>
        public override string EiSovellustaMimelle => "Laitteesta ei löydy sovellusta {0}-materiaalin esittämiselle.\n\nHaluatko etsiä sovellusta sovelluskaupasta?";
        public override string EmailinOikeellisuus => "Tarkasta sähköpostin oikeellisuus";
        public override string EmailPakollinen => "Sähköpostiosoite on pakollinen";
        public override string EmailTaiMatkapuhelinPakollinen => "Matkapuhelinnumero tai sähköpostiosoite on pakollinen";
        /// <summary>
        /// Unlike the English version, this text names the support contact channels inline, so
        /// changing those details means editing this literal.
        /// </summary>
        public override string EpaonnistunutKirjautuminen => "Kirjautuminen ei onnistunut, päivitä tietosi jasenpalvelu.example > Jäsentietoni tai ota yhteyttä kayttotuki@jasenpalvelu.example tai 09 123 4567.";
        public override string HenkilotunnusPakollinen => "Henkilötunnuksen loppuosa on pakollinen";
        public override string Huomio => "Huomio!";
        public override string HyodynnaJasenedutJaAlennukset => "Hyödynnä jäsenedut ja alennukset!";
        public override string InfoNimenPaivitys => "Mikäli muutat nimitietoja, niin muutos tulee voimaan kun käynnistät sovelluksen uudestaan";
        public override string JaaSovellusKuvaus => "Lähetä sovelluksen linkki viestinä";
        public override string JaaSovellusTeksti => "Lataa sovellus täältä:";
        public override string JarjestelmaHairio => "Valitettavasti käynnissä on tilapäinen järjestelmähäiriö. Yritä hetken kuluttua uudelleen.";
        /// <summary>
        /// The newline plus space indents the second line by one character, matching the English
        /// layout. {0} is filled in when the confirmation is formatted.
        /// </summary>
        public override string JasenedunVarmistus => "Olet käyttämässä kertakäyttöisen jäsenedun {0}.\n Varmista jäsenedun käyttö.";
        public override string JasenetuFeedback => "Jäsenetu käytetty!";
        public override string JasenetujaEiSaatavilla => "Etuja ei ole saatavilla.";
        public override string JasennumeroOikeellisuus => "Tarkasta jäsennumeron oikeellisuus";
        public override string JasennumeroPakollinen => "Jäsennumero on pakollinen";
        public override string JasennumeroSekaKoodi => "Syötä sekä jäsennumero että koodi.";
        public override string JasentietoniMaksuniJaYhteyshenkiloni => "Jäsentietoni, -maksuni ja yhteyshenkilöni";
        /// <summary>
        /// After the double newline, this text carries an extra paragraph that the English version
        /// does not have, so the two translations differ in length and content here.
        /// </summary>
        public override string JatkaaksesiKayttoa => "Jatkaaksesi sovelluksen käyttöä, se on päivitettävä uusimpaan versioon.\n\nUudessa versiossa mukana mm. paljon toivottu lisäominaisuus.";
        public override string KalenteriLupaHylatty => "Tapahtuman tallentaminen epäonnistui";
        public override string KalenteriLupaRationale => "Tapahtuman tallentaminen omaan kalenteriin vaatii tallennus oikeuksia";
        public override string KatseleJaPaivitaTietojasi => "Katsele ja päivitä tietojasi";
        public override string KayLukemassaViestit => "Käy lukemassa viestit mobiilijäsenkortilta.";
        public override string KirjautuminenEpaonnistui => "Kirjautuminen epäonnistui.";
        public override string KirjautuminenEpaonnistuiJasenyysPaattynyt => "Kirjautuminen epäonnistui, koska jäsenyytesi on päättynyt.";
        public override string KirjoitaPalautteesiTekstikenttaan => "Kirjoita palautteesi alla olevaan tekstikenttään.";
        public override string KokeileMyohemmin => "Kokeile myöhemmin uudelleen";
        public override string PalaaMyohemmin => "Palaa myöhemmin uudelleen";
        public override string LinkkejaEiSaatavilla => "Linkkejä ei ole saatavilla.";
        public override string PaivitettiinYhteystieto => "Yhteystieto on päivitetty.";
        public override string LisattiinYhteystieto => "Lisättiin uusi yhteystieto.";
        public override string LoydaPalvelunumerommeJaLinkit => "Löydä palvelunumeromme ja tärkeät linkit";
        public override string LueSaapuneitaViesteja => "Lue saapuneita viestejä";
        public override string LueUusimmatUutiset => "Lue uusimmat uutiset";
        /// <summary>
        /// The count placeholder comes last here, before the unit word, while the English text
        /// starts with it. With 3, this reads "Lukemattomia viestejä 3 kpl".
        /// </summary>
        public override string LukemattomiaViesteja => "Lukemattomia viestejä {0} kpl";        
        /// <summary>
        /// The double newline puts the final sentence in its own paragraph, as in the English text.
        /// </summary>
        public override string LukituskoodiVaaditaan => "Sovellus sisältää arkaluontoisia tietoja ja puhelimen lukitus ei ole päällä.\n\nUudelleen kirjautuminen vaaditaan.";
        public override string MaksuvapautusSelite => "";
        public override string MateriaalejaEiLoytynyt => "Materiaaleja ei löytynyt.";
        public override string MateriaalitKuvaus => "Keräsimme materiaalit yhteen paikkaan josta saat ne kätevästi käyttöösi";
        public override string MatkapuhelinOikeellisuus => "Tarkasta matkapuhelinnumeron oikeellisuus";
        public override string MatkapuhelinPakollinen => "Matkapuhelinnumero on pakollinen";
        public override string MeneSovelluskauppaan => "Mene sovelluskauppaan";
        public override string Ongelma => "Ongelmia paratiisissa!";
        public override string PuhelinnumeroSekaKoodi => "Syötä sekä puhelinnumero että koodi.";
        public override string PysyAjantasallaJaLiityTapahtumiin => "Pysy ajan tasalla ja osallistu tapahtumiin";
        public override string ReseptitsyotteidenHakuEpaonnistui => "Reseptisyötteiden haku epäonnistui";
        /// <summary>
        /// This property sits in a different position than in the English class, where it comes
        /// before LisattiinYhteystieto. Comparisons between the files have to go by name.
        /// </summary>
        public override string RekisteroityminenInfo => "Rekisteröitymisen jälkeen saat syöttämääsi puhelinnumeroon tekstiviestin, jolla pääset kirjautumaan sovellukseen.";
        public override string SalasanaPakollinen => "Salasana on pakollinen";
        public override string SuositteleJasenyyttaKuvaus => "Suosittele jäsenyyttä työkavereillesi";
        public override string LiitaJasenKuvaus => "Liitä työkaverisi jäseneksi täyttämällä liittymislomake hänen puolestaan";
        public override string SuositteleJasenyysTeksti => "Liity käyttämällä tätä linkkiä:";
        public override string TapahtuiTuntematonVirhe => "Tapahtui tuntematon virhe. Kokeile myöhemmin uudelleen.";
        public override string TarkastaSyottoarvot => "Tarkasta tarvittavat syöttöarvot";
        public override string TarkasteleYhdistyskohtaisiaEtuja => "Tarkastele yhdistysten tarjoamia etuja";
        public override string TarkistaTiedot => "Tarkista tiedot.";
        public override string TiedotLatautuvat => "Tiedot latautuvat...";
        public override string TiedotTallennettu => "Tiedot tallennettu.";
        public override string TietojaEiSaatavilla => "Tietoja ei ole saatavilla.";
        public override string TietojenTallennusEpaonnistui => "Tietojen tallennus epäonnistui.";
        public override string TietojenTallentaminenEiOnnistuEiVerkkoyhteytta => "Tietojen päivittäminen ei onnistu, koska verkkoyhteyttä ei ole käytettävissä.";
        public override string TilaaKuvaus => "Voit tehdä ja hallita tilauksia";
        public override string ToimintoSuoritettu => "Toiminto suoritettu";
        public override string UusiVersioSaatavilla => "Uusi versio saatavilla.";
        public override string UusiVersioSisalto => "Voit päivittää uuden version sovelluskaupasta.";
        public override string UutissyotteidenHakuEpaonnistui => "Uutissyötteiden haku epäonnistui.";
        public override string UutissyotteitaEiVoidaNayttaa => "Uutissyötteitä ei voida näyttää, koska verkkoyhteyttä ei ole käytettävissä.";
        public override string ViestejaEiSaatavilla => "Ei vielä viestejä.";
        public override string YhteystiedotLupaAnnettu => "Luvan antaminen onnistui! Paina tallenna nappia uudestaan tallentaaksesi yhteystiedot";
        public override string YhteystiedotLupaHylatty => "Yhteystietojen tallentaminen ei onnistunut";
        public override string YhteystiedotLupaRationale => "Yhteystietojen tallentamista varten sovellus vaatii kirjoitus oikeuksia";
        /// <summary>
        /// Two placeholders: {0} is on the first line and {1} is the remaining count on the second.
        /// With "X" and 2, the second line reads " Etuja jäljellä tämän jälkeen 2 kappaletta."
        /// </summary>
        public override string MultiJasenedunVarmistus => "Olet käyttämässä jäsenedun {0}.\n Etuja jäljellä tämän jälkeen {1} kappaletta.";
        /// <summary>
        /// This value and the SiirryJasenmaksulaskuriin label differ in Finnish. Unlike in the
        /// English class, the label uppercases its own shorter literal instead of reusing this
        /// property.
        /// </summary>
        public override string Jasenmaksulaskuri => "Jäsenmaksu- ja viitenumerolaskuri";
        public override string Jasenmaksuvapautukset => "Jäsenmaksuvapautukset";
        public override string JasenyydenPalvelutyypit => "Tee palvelupyyntö";

        /// <summary>
        /// string.ToUpper runs on each read and follows the current culture, so "Jäsenmaksulaskuri"
        /// becomes "JÄSENMAKSULASKURI", with ä mapped to Ä.
        /// </summary>
        public override string SiirryJasenmaksulaskuriin => "Jäsenmaksulaskuri".ToUpper();
        /// <summary>
        /// Uppercased the same way on every read, so editing the text needs no manual
        /// capitalization.
        /// </summary>
        public override string SiirryJasenmaksuvapaukseen => "Lisää uusi maksuvapautusilmoitus".ToUpper();
        public override string JasenmaksuHinnastonTietojaEiSaatavilla => "Jäsenmaksuhinnaston tietoja ei ole saatavilla";
        public override string Palkkatieto => "Syötä palkkatieto (€)";
        public override string AikavaliAlkaa => "Aikaväli (alkaa)";
        public override string AikavaliLoppuu => "Aikaväli (loppuu)";
        public override string Laske => "Laske jäsenmaksu";
        public override string Hyvaksy => "Hyväksy";
        public override string Alkupvm => "Alkupäivämäärä";
        public override string Loppupvm => "Loppupäivämäärä";
        public override string VirheAnnaPalkkatieto => "Anna palkkatieto";
        public override string VirheAikavaliSamanaVuonna => "Jäsenmaksun aikaväli on oltava samana vuonna";
        public override string VirheVapautuksenPaivissa => "Alku- tai loppupäivästä puuttuu arvo";
        public override string VirheAlkuJaLoppuPvmArvoissa => "Tarkasta alku- ja loppupäivämäärien arvot";
        public override string PalvelupyyntoLahetetty => "Palvelupyyntö lähetetty";
        public override string TaytaTarkempiKuvaus => "Täytä tarkempi kuvaus";
        public override string ValitseAsiatyyppi => "Valitse asian tyyppi";
        public override string ValitseSopimusala => "Valitse sopimusala";
        public override string VapautuksenSyytaEiOleValittu => "Vapautuksen syytä ei ole valittu";
        /// <summary>
        /// Here {0} sits near the start of the sentence, whereas the English wording puts it in the
        /// middle. With "X", it reads "Vuodelle X ei löydy voimassa olevaa hinnastoa".
        /// </summary>
        public override string VirheEiHinnastoa => "Vuodelle {0} ei löydy voimassa olevaa hinnastoa";
        public override string Jasenmaksusi => "Jäsenmaksusi";
        public override string LaskeJaMaksaJasenmaksut => "Laske ja maksa jäsenmaksusi";
        public override string Maksuviite => "Maksuviite";
        public override string Virtuaaliviivakoodi => "Virtuaaliviivakoodi";
        public override string Tilinumero => "Tilinumero";

        public override string JasenmaksunSuuruus => "Jäsenmaksulaskurin avulla voit laskea jäsenmaksun suuruuden joka määräytyy jäsenyytesi mukaan.";
        /// <summary>
        /// {0} precedes the word "prosenttia", so only the bare number is supplied. As in the
        /// English text, the sentence ends without a closing period.
        /// </summary>
        public override string PalkansaajanJasenmaksu => "Palkansaajana jäsenmaksusi on {0} prosenttia bruttopalkasta eli veronalaisesta tulosta";
        /// <summary>
        /// Both limit fragments start with a comma and a space. Appended after the sentence above
        /// with 10, this one adds ", kuitenkin vähintään 10 € kuukaudessa".
        /// </summary>
        public override string PalkansaajanJasenmaksunAlaraja => ", kuitenkin vähintään {0} € kuukaudessa";
        /// <summary>
        /// The upper limit fragment follows the same pattern. With 50, it reads ", mutta enintään
        /// 50 € kuukaudessa".
        /// </summary>
        public override string PalkansaajanJasenmaksunYlaraja => ", mutta enintään {0} € kuukaudessa";
        public override string JasenmaksuSisaltaa => "Tehyn jäsenmaksu sisältää myös terveydenhuoltoalan työttömyyskassan jäsenmaksun.";
        /// <summary>
        /// {0} is followed by the word "euroa" rather than the euro sign used in the English
        /// version, so the amount goes in as a plain number.
        /// </summary>
        public override string YrittajaJasenmaksunSuuruus => "Jos olet yrittäjäjäsen, niin jäsenmaksusi on {0} euroa kuukaudessa.";

        public override string MaksaJasenmaksu => "Maksa jäsenmaksu verkkopankissa";
        public override string JasenmaksusiSuuruus => "Jäsenmaksusi suuruus:";
        public override string Maksutiedot => "Maksutiedot muuta maksutapaa varten";
        public override string KopioituLeikepoydalle => "Kopioitu leikepöydälle";

        // Jäsenmaksu feedback
        public override string JasenmaksuFeedbackSuccessTitle => "Maksu onnistui";
        /// <summary>
        /// The successful and cancelled payment outcomes each have a matching title and message
        /// pair, as in the English class.
        /// </summary>
        public override string JasenmaksuFeedbackSuccessMessage => "Maksu näkyy maksetuissa jäsenmaksuissa kun se on ehditty käsitellä.";
        public override string JasenmaksuFeedbackCancelTitle => "Maksu keskeytyi";
        public override string JasenmaksuFeedbackCancelMessage => "Maksua ei voitu suorittaa";

        // Network connection
        public override string EiVerkkoyhteytta => "Ei verkkoyhteyttä saatavilla. Varmista että laitteesi on yhteydessä verkkoon";

        // Common error codes
        public override string ERROR_General => "Jokin meni vikaan, yritä myöhemmin uudelleen.";
        /// <summary>
        /// The three HTTP status-code properties mirror the English ones; only their text changes
        /// with the language.
        /// </summary>
        public override string HTTP_401 => "Tunnukset eivät kelpaa.";
        public override string HTTP_403 => "Jäsenyys ei ole voimassa.";
        public override string HTTP_406 => "Tunnukset on lukittu.";
    }
}
