/*
 * Provides English wording for the app's messages by overriding string properties of the Messages
 * base class, one expression-bodied property per message. Each property is evaluated on every
 * read. Most return a literal, while the two uppercased navigation labels call ToUpper each time.
 * Several values are composite format strings whose numbered placeholders are filled in when the
 * message is displayed, and a few are clause fragments that only read correctly after another
 * sentence. The Finnish class overrides the same properties, so a wording change here usually
 * needs a matching edit there.
 */
using System;

namespace KiltaMobiili.Language
{
    /// <summary>
    /// Tags this class with the language code "en", the counterpart of the "fi" tag on the Finnish
    /// class.
    /// </summary>
    [LanguageResourceAttribute("en")]
    public class MessagesEN : Messages
    {
        /// <summary>
        /// Every member below is an override, so each one compiles only while Messages declares a
        /// virtual or abstract string property of the same name. Adding a message here requires the
        /// property to exist in Messages first.
        /// </summary>
        public override string AppCenterNotificationMessage => "Allow tracking";
        public override string AnnatkoLuvanSeuraamiselle => "Do you accept that we collect information about the application usage? This information is anonymous and cannot be linked to any individual user.";
        public override string EiJasenyyksia => "No memberships found.";
        public override string EiLehtitilauksia => "You have no magazine subscriptions";
        /// <summary>
        /// The {0} placeholder sits directly before "-material", and the double newline leaves a
        /// blank line before the question. Formatted with "PDF", it reads "No application available
        /// to display PDF-material.", then an empty line, then the store question.
        /// </summary>
        public override string EiSovellustaMimelle => "No application available to display {0}-material.\n\nDo you want to search store?";
        public override string EmailinOikeellisuus => "Check that Email is valid";
        public override string EmailPakollinen => "Email address is required";
        public override string EmailTaiMatkapuhelinPakollinen => "Give either Email or Phonenumber ";
        public override string EpaonnistunutKirjautuminen => "Login failed. Check field values.";
        public override string HenkilotunnusPakollinen => "You must give end part of Social Security identifier";
        public override string Huomio => "Attention!";
        public override string HyodynnaJasenedutJaAlennukset => "Utilize your membership benefits and discounts!";
        public override string InfoNimenPaivitys => "Changes to names will come in effect after restarting the app";
        public override string JaaSovellusKuvaus => "Send the application link in a message";
        public override string JaaSovellusTeksti => "Download the app here:";
        public override string JarjestelmaHairio => "Unfortunately there is a temporary system failure. Try again later.";
        /// <summary>
        /// The newline is followed by a space, so the second line of the confirmation starts
        /// indented by one character. {0} is filled in when the message is formatted.
        /// </summary>
        public override string JasenedunVarmistus => "You are using a benefit {0}.\n Confirm usage.";
        public override string JasenetuFeedback => "Benefit used";
        public override string JasenetujaEiSaatavilla => "No benefits available.";
        public override string JasennumeroOikeellisuus => "Check that membership number is valid";
        public override string JasennumeroPakollinen => "You must give Identification Number";
        public override string JasennumeroSekaKoodi => "Give both your ID and Code.";
        public override string JasentietoniMaksuniJaYhteyshenkiloni => "My profile, payments and contact persons";
        public override string JatkaaksesiKayttoa => "To keep using the application, you need to update it to the latest version.";
        public override string KalenteriLupaHylatty => "Failed to save an event";
        public override string KalenteriLupaRationale => "To save an event you need to grant permissions to the calendars";
        public override string KatseleJaPaivitaTietojasi => "View and update your personal information";
        public override string KayLukemassaViestit => "Read latest messages in application.";
        public override string KirjautuminenEpaonnistui => "Login failed.";
        public override string KirjautuminenEpaonnistuiJasenyysPaattynyt => "Login failed due to expired membership";
        public override string KirjoitaPalautteesiTekstikenttaan => "Type your feedback in the field below.";
        public override string KokeileMyohemmin => "Try again later";
        public override string PalaaMyohemmin => "Return again later";
        public override string LinkkejaEiSaatavilla => "No links available.";
        public override string PaivitettiinYhteystieto => "Contact has been updated.";
        /// <summary>
        /// Member order is not the same in the two language classes: in the Finnish class this
        /// property follows ReseptitsyotteidenHakuEpaonnistui. Compare the files by property name
        /// rather than by position.
        /// </summary>
        public override string RekisteroityminenInfo => "After the registration a code will be sent to the phone number you entered. Complete the login process by entering the code.";
        public override string LisattiinYhteystieto => "New contant has been added.";
        public override string LoydaPalvelunumerommeJaLinkit => "Find our service numbers and important links";
        public override string LueSaapuneitaViesteja => "Read received messages";
        public override string LueUusimmatUutiset => "Read the latest news";
        /// <summary>
        /// The count comes first here but last in the Finnish text, so the number must be supplied
        /// through the positional placeholder rather than by concatenation. With 3, it reads "3
        /// unread messages".
        /// </summary>
        public override string LukemattomiaViesteja => "{0} unread messages";
        /// <summary>
        /// Two newlines split the text into a statement and a separate last line, with an empty
        /// line between them.
        /// </summary>
        public override string LukituskoodiVaaditaan => "Application contains sensitive information and device lock is not enabled.\n\nRelogin required.";
        public override string MaksuvapautusSelite => "";
        public override string MateriaalejaEiLoytynyt => "No materials available";
        public override string MateriaalitKuvaus => "We collected all materias into one place, where you can easily access them";
        public override string MatkapuhelinOikeellisuus => "Check that mobile phone is valid";
        public override string MatkapuhelinPakollinen => "Mobile phone number required";
        public override string MeneSovelluskauppaan => "Go to application store";
        public override string Ongelma => "Problem in paradice!";
        public override string PuhelinnumeroSekaKoodi => "Give both your phone number and Code.";
        public override string PysyAjantasallaJaLiityTapahtumiin => "Stay up to date and join events";
        public override string ReseptitsyotteidenHakuEpaonnistui => "Couldn't get Recipies feed";
        public override string SalasanaPakollinen => "Password is required";
        public override string SuositteleJasenyyttaKuvaus => "Recommend membership to your colleagues";
        public override string LiitaJasenKuvaus => "Enroll your co-worker as a member by filling out the application form on their behalf";
        public override string SuositteleJasenyysTeksti => "Join using this link: ";
        public override string TapahtuiTuntematonVirhe => "An unknown error occured. Please try again later.";
        public override string TarkastaSyottoarvot => "Check missing inout values";
        public override string TarkasteleYhdistyskohtaisiaEtuja => "View benefits provided by your membership associations";
        public override string TarkistaTiedot => "Some of the required information is missing or invalid.";
        public override string TiedotLatautuvat => "Loading information...";
        public override string TiedotTallennettu => "The information has been saved.";
        public override string TietojaEiSaatavilla => "Data not available.";
        public override string TietojenTallennusEpaonnistui => "Failed to save";
        public override string TietojenTallentaminenEiOnnistuEiVerkkoyhteytta => "Could not save the information because network connection is not available.";
        public override string TilaaKuvaus => "You can create and manage your subscriptions";
        public override string ToimintoSuoritettu => "Action performed";
        public override string UusiVersioSaatavilla => "New version available.";
        public override string UusiVersioSisalto => "You can update the latest version from App store.";
        public override string UutissyotteidenHakuEpaonnistui => "Could not retrieve news feed.";
        public override string UutissyotteitaEiVoidaNayttaa => "News feed cannot be viewed because network connection is not available.";
        public override string ViestejaEiSaatavilla => "No messages available.";
        public override string YhteystiedotLupaAnnettu => "Permission has been granted! Press Save button again to save the contact";
        public override string YhteystiedotLupaHylatty => "Contact writing permission is denied";
        /// <summary>
        /// Takes two positional arguments: {0} goes in the first line and {1} is the remaining
        /// count on the second. With "X" and 2, it reads "You are using a benefit X.", then a
        /// newline and " 2 benefits left after this."
        /// </summary>
        public override string MultiJasenedunVarmistus => "You are using a benefit {0}.\n {1} benefits left after this.";
        public override string YhteystiedotLupaRationale => "Contact writing permission is required to save a contact";
        public override string Jasenmaksulaskuri => "Membership fee calculator";
        public override string JasenmaksuHinnastonTietojaEiSaatavilla => "Information not available";
        public override string Palkkatieto => "Enter salary (€)";
        public override string AikavaliAlkaa => "Timespan (start)";
        public override string AikavaliLoppuu => "Timespan (end)";
        public override string Laske => "Calculate membership fee";
        public override string Alkupvm => "Start date";
        public override string Loppupvm => "End date";
        public override string VirheAnnaPalkkatieto => "Check salary";
        public override string VirheAikavaliSamanaVuonna => "Start and end date have to be within the same year";
        /// <summary>
        /// {0} is the only variable part. Formatted with "X", it reads "Information for X is not
        /// available".
        /// </summary>
        public override string VirheEiHinnastoa => "Information for {0} is not available";
        //Jäsenmaksut näkymä
        public override string Jasenmaksusi => "Membership payments";
        public override string LaskeJaMaksaJasenmaksut => "Calculate and pay your membership fees";
        public override string Maksuviite => "Payment reference";
        public override string Virtuaaliviivakoodi => "Virtual barcode";
        public override string Tilinumero => "Account number";
        //Jäsenmaksuvapautukset näkymä
        public override string Jasenmaksuvapautukset => "";
        //Jäsenyyden palvelutyyppi näkymä
        public override string JasenyydenPalvelutyypit => "";

        //Jäsenmaksulaskuri, näkymä
        public override string SiirryJasenmaksulaskuriin => Jasenmaksulaskuri.ToUpper();
        /// <summary>
        /// The property above this one uppercases Jasenmaksulaskuri, so it follows any change to
        /// that text. This label instead uppercases its own literal. Both call string.ToUpper on
        /// every read, and that overload uses the current culture's casing rules, so the result can
        /// differ between device cultures.
        /// </summary>
        public override string SiirryJasenmaksuvapaukseen => "Get a new exemption notice".ToUpper();
        public override string JasenmaksunSuuruus => "The membership fee calculator allows you to calculate the amount of your membership fee, which is determined by your membership.";
        /// <summary>
        /// {0} stands directly before the word "percent", so the value is given as a bare number.
        /// For example, 1.5 gives "...your membership fee is 1.5 percent of your gross income...".
        /// The sentence ends without a period.
        /// </summary>
        public override string PalkansaajanJasenmaksu => "As an employee, your membership fee is {0} percent of your gross income, which means the income before taxes";
        /// <summary>
        /// Both limit fragments begin with a comma and a space and have no capital letter, so they
        /// read correctly only after another clause. Appended after the sentence above with 10,
        /// this one adds ", at least 10 € in a month".
        /// </summary>
        public override string PalkansaajanJasenmaksunAlaraja => ", at least {0} € in a month";
        public override string PalkansaajanJasenmaksunYlaraja => ", but not more than {0} € in a month";
        public override string JasenmaksuSisaltaa => "Membership fee of Evdanor includes membership fee of unemployment fund of health care sector.";
        /// <summary>
        /// {0} precedes a literal euro sign, so the value placed there should be a bare amount
        /// without its own currency symbol.
        /// </summary>
        public override string YrittajaJasenmaksunSuuruus => "If you are a private entrepreneur, your membership fee is {0} € in a month.";

        public override string MaksaJasenmaksu => "Pay in netbank";
        public override string JasenmaksusiSuuruus => "Your membership fee:";
        public override string Maksutiedot => "Payment information for manual payment";
        public override string KopioituLeikepoydalle => "Copied to clipboard";

        // Jäsenmaksu feedback
        public override string JasenmaksuFeedbackSuccessTitle => "Payment successful";
        /// <summary>
        /// The success and cancel outcomes are each grouped as a title property and a body message
        /// property.
        /// </summary>
        public override string JasenmaksuFeedbackSuccessMessage => "Payment becomes visible after it has been processed.";
        public override string JasenmaksuFeedbackCancelTitle => "Payment cancelled";
        public override string JasenmaksuFeedbackCancelMessage => "Payment couldn't be processed";

        // Yhteisen koodin error palauteet
        public override string EiVerkkoyhteytta => "Network connection not available. Please, ensure that your device is connected to the internet";      

        // Näkymä spesifit virhe koodi alkuiset mapatut stringit
        public override string ERROR_General => "Something went wrong, please try again later.";
        /// <summary>
        /// These three properties are named after HTTP status codes 401, 403 and 406 and give
        /// user-facing wording for each status. ERROR_General above holds the general error
        /// wording.
        /// </summary>
        public override string HTTP_401 => "Credentials are not valid.";
        public override string HTTP_403 => "Membership is not valid.";
        public override string HTTP_406 => "Credentials are locked.";

        //Jäsenmaksuvapautukset
        public override string Hyvaksy => "";
        public override string VirheVapautuksenPaivissa => "";
        public override string VirheAlkuJaLoppuPvmArvoissa => "Check start and end date values";
        public override string PalvelupyyntoLahetetty => "";
        public override string TaytaTarkempiKuvaus => "";
        public override string ValitseAsiatyyppi => "";
        public override string ValitseSopimusala => "";
        public override string VapautuksenSyytaEiOleValittu => "";
    }
}
