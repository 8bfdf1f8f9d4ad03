/*
 * Declares the longer message texts the app needs, as abstract get-only string properties that a
 * culture-specific subclass must supply. LanguageManager.Messages builds and caches the subclass
 * whose LanguageResource tag matches the selected language. Because this base is abstract, a
 * selected language with no matching subclass cannot fall back to an instance of Messages itself.
 * LoadResources then copies every string property declared here into the shared dictionary under
 * keys of the form Messages.PropertyName, reading the values from the subclass overrides.
 */
namespace KiltaMobiili.Language
{
    /// <summary>
    /// GetLanguageResource only considers types that derive from Messages, so this tag with an
    /// empty culture never selects Messages itself; the lookup always resolves to a subclass.
    /// </summary>
    [LanguageResource("")]
    public abstract class Messages
    {
        // Sovelluksen viesteja

        public abstract string AppCenterNotificationMessage { get; }

        /// <summary>
        /// Adding or removing a member here changes the contract for every concrete subclass. A new
        /// abstract property must be overridden in each one, and its key Messages.Name appears in
        /// the dictionary the next time LoadResources runs.
        /// </summary>
        public abstract string AnnatkoLuvanSeuraamiselle { get; }
        public abstract string EiJasenyyksia { get; }
        public abstract string EiLehtitilauksia { get; }
        public abstract string EiSovellustaMimelle { get; }
        public abstract string EmailinOikeellisuus { get; }
        public abstract string EmailTaiMatkapuhelinPakollinen { get; }
        public abstract string EmailPakollinen { get; }
        public abstract string EpaonnistunutKirjautuminen { get; }
        public abstract string HenkilotunnusPakollinen { get; }
        /// <summary>
        /// Labels also has Huomio, Hyvaksy, Alkupvm, TiedotTallennettu, VirheVapautuksenPaivissa,
        /// VapautuksenSyytaEiOleValittu, LinkkejaEiSaatavilla and RekisteroityminenInfo. Because
        /// the dictionary prefixes each key with the type name, Messages.Huomio and Labels.Huomio
        /// are kept apart and neither overwrites the other.
        /// </summary>
        public abstract string Huomio { get; }
        public abstract string HyodynnaJasenedutJaAlennukset { get; }
        public abstract string InfoNimenPaivitys { get; }
        public abstract string JaaSovellusKuvaus { get; }
        public abstract string JaaSovellusTeksti { get; }
        public abstract string JarjestelmaHairio { get; }
        public abstract string JasenedunVarmistus { get; }
        public abstract string JasenetuFeedback { get; }
        public abstract string JasenetujaEiSaatavilla { get; }
        public abstract string JasennumeroOikeellisuus { get; }
        public abstract string JasennumeroPakollinen { get; }
        public abstract string JasennumeroSekaKoodi { get; }
        public abstract string JasentietoniMaksuniJaYhteyshenkiloni { get; }
        public abstract string JatkaaksesiKayttoa { get; }
        public abstract string KalenteriLupaHylatty { get; }
        public abstract string KalenteriLupaRationale { get; }
        public abstract string KatseleJaPaivitaTietojasi { get; }
        public abstract string KayLukemassaViestit { get; }
        public abstract string KirjautuminenEpaonnistui { get; }
        public abstract string KirjautuminenEpaonnistuiJasenyysPaattynyt { get; }
        public abstract string KirjoitaPalautteesiTekstikenttaan { get; }
        public abstract string KokeileMyohemmin { get; }
        public abstract string PalaaMyohemmin { get; }
        public abstract string LinkkejaEiSaatavilla { get; }
        public abstract string PaivitettiinYhteystieto { get; }
        public abstract string LisattiinYhteystieto { get; }
        public abstract string LoydaPalvelunumerommeJaLinkit { get; }
        public abstract string LueSaapuneitaViesteja { get; }
        public abstract string LueUusimmatUutiset { get; }
        public abstract string LukemattomiaViesteja { get; }
        public abstract string LukituskoodiVaaditaan { get; }
        public abstract string MaksuvapautusSelite { get; }
        public abstract string MateriaalejaEiLoytynyt { get; }
        public abstract string MateriaalitKuvaus { get; }
        public abstract string MatkapuhelinOikeellisuus { get; }
        public abstract string MatkapuhelinPakollinen { get; }
        public abstract string MeneSovelluskauppaan { get; }
        public abstract string Ongelma { get; }
        public abstract string PuhelinnumeroSekaKoodi { get; }
        public abstract string PysyAjantasallaJaLiityTapahtumiin { get; }
        public abstract string RekisteroityminenInfo { get; }
        public abstract string ReseptitsyotteidenHakuEpaonnistui { get; }
        public abstract string SalasanaPakollinen { get; }
        public abstract string SuositteleJasenyyttaKuvaus { get; }
        public abstract string LiitaJasenKuvaus { get; }
        public abstract string SuositteleJasenyysTeksti { get; }
        public abstract string TapahtuiTuntematonVirhe { get; }
        public abstract string TarkastaSyottoarvot { get; }
        public abstract string TarkasteleYhdistyskohtaisiaEtuja { get; }
        public abstract string TarkistaTiedot { get; }
        public abstract string TiedotLatautuvat { get; }
        public abstract string TiedotTallennettu { get; }
        public abstract string TietojaEiSaatavilla { get; }
        public abstract string TietojenTallennusEpaonnistui { get; }
        public abstract string TietojenTallentaminenEiOnnistuEiVerkkoyhteytta { get; }
        public abstract string TilaaKuvaus { get; }
        public abstract string ToimintoSuoritettu { get; }
        public abstract string UusiVersioSaatavilla { get; }
        public abstract string UusiVersioSisalto { get; }
        public abstract string UutissyotteidenHakuEpaonnistui { get; }
        public abstract string UutissyotteitaEiVoidaNayttaa { get; }
        public abstract string MultiJasenedunVarmistus { get; }
        public abstract string ViestejaEiSaatavilla { get; }
        public abstract string YhteystiedotLupaAnnettu { get; }
        public abstract string YhteystiedotLupaHylatty { get; }
        public abstract string YhteystiedotLupaRationale { get; }

        // Jäsenmaksut sivuille tulevat lokalisoinnit

        public abstract string Jasenmaksulaskuri { get; }
        public abstract string Jasenmaksuvapautukset { get; }
        public abstract string JasenyydenPalvelutyypit { get; }
        public abstract string SiirryJasenmaksulaskuriin { get; }
        public abstract string SiirryJasenmaksuvapaukseen { get; }
        public abstract string JasenmaksuHinnastonTietojaEiSaatavilla { get; }
        public abstract string Palkkatieto { get; }
        public abstract string AikavaliAlkaa { get; }
        public abstract string AikavaliLoppuu { get; }
        public abstract string Laske { get; }
        public abstract string Hyvaksy { get; }
        public abstract string Alkupvm { get; }
        public abstract string Loppupvm { get; }
        public abstract string VirheAnnaPalkkatieto { get; }
        public abstract string VirheAikavaliSamanaVuonna { get; }
        public abstract string VirheVapautuksenPaivissa { get; }
        /// <summary>
        /// Labels has a similarly named VirheVapautuksenAlkuJaLoppuPvmArvoissa. The names differ,
        /// so these are two unrelated keys, and a caller must read the one from the intended class.
        /// </summary>
        public abstract string VirheAlkuJaLoppuPvmArvoissa { get; }
        public abstract string PalvelupyyntoLahetetty { get; }
        public abstract string TaytaTarkempiKuvaus { get; }
        public abstract string ValitseAsiatyyppi { get; }
        public abstract string ValitseSopimusala { get; }
        public abstract string VapautuksenSyytaEiOleValittu { get; }
        public abstract string VirheEiHinnastoa { get; }
        public abstract string Jasenmaksusi { get; }
        public abstract string LaskeJaMaksaJasenmaksut { get; }
        public abstract string Maksuviite { get; }
        public abstract string Virtuaaliviivakoodi { get; }
        public abstract string Tilinumero { get; }
        public abstract string JasenmaksunSuuruus { get; }
        public abstract string PalkansaajanJasenmaksu { get; }
        public abstract string PalkansaajanJasenmaksunAlaraja { get; }
        public abstract string PalkansaajanJasenmaksunYlaraja { get; }
        public abstract string JasenmaksuSisaltaa { get; }
        public abstract string YrittajaJasenmaksunSuuruus { get; }
        public abstract string MaksaJasenmaksu { get; }
        public abstract string JasenmaksusiSuuruus { get; }
        public abstract string Maksutiedot { get; }
        public abstract string KopioituLeikepoydalle { get; }
        /// <summary>
        /// Success and cancel each have their own title and message, giving four separate keys that
        /// a subclass fills independently.
        /// </summary>
        public abstract string JasenmaksuFeedbackSuccessTitle { get; }
        public abstract string JasenmaksuFeedbackSuccessMessage { get; }
        public abstract string JasenmaksuFeedbackCancelTitle { get; }
        public abstract string JasenmaksuFeedbackCancelMessage { get; }
        public abstract string EiVerkkoyhteytta { get; }
        /// <summary>
        /// Names with underscores, such as ERROR_General and HTTP_401, become keys exactly as
        /// written, for example Messages.HTTP_401. The dictionary compares keys ordinally and
        /// case-sensitively, so a lookup must match both the underscore and the upper case.
        /// </summary>
        public abstract string ERROR_General { get; }
        public abstract string HTTP_401 { get; }
        public abstract string HTTP_403 { get; }
        public abstract string HTTP_406 { get; }
    }
}
