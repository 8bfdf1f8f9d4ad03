/*
 * Holds the app's default colours, fonts, feature flags, sizes and spacings. A fixed palette of
 * static readonly colours is shared by all instances, and each virtual property returns either one
 * of those colours or another property of this class. Because those chains go through virtual
 * properties, overriding a base value such as TekstiVari, IkoniVari or Taustavari also changes
 * every property that reads it, unless the subclass overrides that property too. Properties that
 * read a static colour directly, such as KortinTekstiVari, stay unchanged when the similar base
 * value is overridden.
 */
using Xamarin.Forms;

namespace KiltaMobiili.Asetukset
{
	public class Tyyliasetukset
	{
		// Värit
        public static readonly Color colDefaultMusta = Color.Black;
        /// <summary>
        /// The palette fields are static readonly, so they are created once and cannot be
        /// reassigned; subclasses change colours by overriding the virtual properties below, not
        /// these fields.
        /// </summary>
        public static readonly Color colDefaultValkoinen = Color.White;
        public static readonly Color colDefaultPunainen = Color.Red;
		public static readonly Color colDefaultLinkkiSininen = Color.FromHex("0000EE");
        public static readonly Color colDefaultTransparent = Color.Transparent;
        public static readonly Color colDefaultDisabled = Color.Gray;
        /// <summary>
        /// FromRgb takes components from 0 to 255, written in hex for the title and background
        /// colours and in decimal for the card colours.
        /// </summary>
        public static readonly Color colOtsikkoVari = Color.FromRgb(0x34, 0x49, 0x5E);
        public static readonly Color colTaustaVari = Color.FromRgb(0xCF, 0xD5, 0xD8);
        public static readonly Color colKorttinakymaTausta = Color.FromRgb(230, 230, 230);
        public static readonly Color colKorttinakymaReunus = Color.FromRgb(200, 200, 200);
        public static readonly Color colTaustaVaalea = Color.FromHex("ededec");
        public static readonly Color colInvalidFieldBackground = Color.FromHex("ffe6e6");
        public static readonly Color colIkoniVari = Color.FromHex("333333");

        /// <summary>
        /// The base turns off all of these switches except OnkoLoginOtsikkoTeksti.
        /// </summary>
        public virtual bool OnkoLoginTaustakuva => false;
        public virtual bool OnkoLoginTaustavari => false;
        public virtual bool OnkoLoginLogo => false;
        public virtual bool OnkoKortinNuoliIkoni => false;
        public virtual bool OnkoLoginOtsikkoTeksti => true;
        public virtual bool OnkoLoginOtsikkoKuva => false;

        public virtual bool OnkoTervetuloaTeksti => false;

        // Sizes
        public virtual double FontinKokokerroin => 1;
        public virtual string IconFont => "FontAwesome"; 
        public virtual string IconBrandFont => "FontAwesomeBrands";

        /// <summary>
        /// Both default fonts are null in the base.
        /// </summary>
        public virtual string OletusFontti => null;
        public virtual string OletusFonttiBold => null;

        // Iconi
        public virtual Color IkoniVari => colOtsikkoVari;
        /// <summary>
        /// These follow the virtual IkoniVari, so overriding it recolours them all.
        /// NewsMenuIkoniVari instead reads colOtsikkoVari directly and is not affected.
        /// </summary>
        public virtual Color IkoniVariOmatTiedot => IkoniVari;
        public virtual Color NewsMenuIkoniVari => colOtsikkoVari; // Uutisten ikonin
        public virtual Color SoMeIkoniVari => IkoniVari;
        public virtual Color IkoniVariSecondary => IkoniVari;
        public virtual Color IkoniVariUtility => IkoniVari;


		// Otsikot
        public virtual Color ListaOtsikkovari => colOtsikkoVari;
        public virtual Color ListaAliotsikkovari => colOtsikkoVari;

        //Teksti
        public virtual Color TekstiVari => colDefaultMusta;
        /// <summary>
        /// MultiplyAlpha scales the alpha of TekstiVari, so the default opaque black becomes black
        /// at 0.7 alpha; an overridden TekstiVari is dimmed the same way.
        /// </summary>
        public virtual Color SecondaryTekstiVari => TekstiVari.MultiplyAlpha(0.7);
        public virtual Color SyottokenttaTekstiVari => TekstiVari;
        public virtual Color KorttiOtsikkoTekstiVari => TekstiVari;
        /// <summary>
        /// KortinTekstiVari, LoginTekstivari and the button and main-menu text colours read
        /// colDefaultMusta directly, so overriding TekstiVari leaves them black.
        /// </summary>
        public virtual Color KortinTekstiVari => colDefaultMusta;
        public virtual Color LoginTekstivari => colDefaultMusta;
        public virtual Color LoginTekstivariEntry => LoginTekstivari;
        public virtual Color LoginEntryBorderColor => LoginTekstivari;
        public virtual Color HuomioVari => colDefaultPunainen;
        public virtual Color VirhetilanneVari => colDefaultPunainen;
        public virtual Color PainikeTekstivari => colDefaultMusta;
        public virtual Color LoginPainikeTekstivari => colDefaultMusta;
        /// <summary>
        /// Both header colours follow MainMenuTekstivari; it is declared below them, but the order
        /// of property declarations makes no difference.
        /// </summary>
        public virtual Color MainMenuHeaderTekstivari => MainMenuTekstivari;
        public virtual Color MainMenuHuomioHeaderTekstivari => MainMenuTekstivari;
        public virtual Color MainMenuTekstivari => colDefaultMusta;
        public virtual Color NewsMenuTekstivari => colDefaultValkoinen;
        public virtual Color ActivityIndicatorVari => colDefaultValkoinen;

        // Palkkien tausta- ja tekstivärit
        public virtual Color? YlapalkinTekstivari => null;
        /// <summary>
        /// YlapalkinTekstivari above and YlapalkinTaustavari below are nullable and null in the
        /// base.
        /// </summary>
        public virtual Color JasenkortinTaustavari => colTaustaVari;
        /// <summary>
        /// Both gradient ends default to JasenkortinTaustavari, so they stay equal unless one of
        /// them is overridden.
        /// </summary>
        public virtual Color JasenkortinTaustavariGradientStart => JasenkortinTaustavari;
        public virtual Color JasenkortinTaustavariGradientEnd => JasenkortinTaustavari;
        public virtual Color KorttinakymanTaustavari => colKorttinakymaTausta;

        /// <summary>
        /// JasenmaksuAvoin and JasenmaksuHyvaksymatta share one hex value but are separate
        /// properties.
        /// </summary>
        public virtual Color JasenmaksuHyvaksytty => Color.FromHex("3a6225");
        public virtual Color JasenmaksuAvoin => Color.FromHex("d9443a");
        public virtual Color JasenmaksuHyvaksymatta => Color.FromHex("d9443a");

        
        /// <summary>
        /// Chains to LoginPainikeTaustavari, declared further down, which in turn returns
        /// colTaustaVari.
        /// </summary>
        public virtual Color LoginSyottokenttaReunusvari => LoginPainikeTaustavari;


        public virtual Color TabTaustavari => colTaustaVari;
        public virtual Color LoginTaustavari => colDefaultValkoinen;
        public virtual Color EtusivunTaustavari => colTaustaVari;

        public virtual Color Taustavari => colTaustaVari;
        public virtual Color Taustavari1 => colTaustaVari;

        public virtual Color SyottokenttaTaustavari => colDefaultTransparent;
        public virtual Color SyottokenttaTaustavariEntry => SyottokenttaTaustavari;
        public virtual Color LoginSyottokenttaTaustavari => SyottokenttaTaustavari;

        public virtual Color MainMenuTaustavari => colDefaultValkoinen;
        public virtual double MainMenuTaustavariLapinakyvyys => 1;
        public virtual Color NewsMenuTaustavari => colDefaultMusta;
        public virtual double NewsMenuTaustavariLapinakyvyys => 1;
		/// <summary>
		/// Follows the virtual Taustavari, so overriding Taustavari changes it. Taustavari1,
		/// EtusivunTaustavari and TabTaustavari read colTaustaVari directly.
		/// </summary>
		public virtual Color OmatTiedotTaustaVari => Taustavari;
        public virtual Color? YlapalkinTaustavari => null;
		
		public virtual Color ColorButtonVari => colDefaultLinkkiSininen;
        public virtual Color LoginPainikeTaustavariVaalea => colDefaultTransparent;
        public virtual Color PainikeTaustavari => colTaustaVari;
        public virtual Color LoginPainikeTaustavari => colTaustaVari;
        public virtual Color LoginPainikeTaustavariSecondary => colTaustaVari;

		public virtual Color JasenedutKaytettyTaustavari => colDefaultDisabled;
		public virtual Color JasenedutRajoitettuEtuTaustavari => colDefaultPunainen;
        public virtual Color JasenedutArvontaTaustavari => colDefaultPunainen;


		public virtual Color LinkkiVari => colTaustaVari;
        public virtual Color LoginLinkkiVari => colTaustaVari;
        /// <summary>
        /// Follows the virtual LinkkiVari, whose base value is colTaustaVari rather than
        /// colDefaultLinkkiSininen; that blue is used only by ColorButtonVari.
        /// </summary>
        public virtual Color UrlLinkkiVari => LinkkiVari;

		// Kortin login asiaa
		public virtual int LoginBorderWidth => 1;

        public virtual double MainMenuItemSpacing => 5;

		// Etusivu
		public virtual int EtusivuElementtiryhmienValit => 4;

		// Viivakoodi
		public virtual double ViivakoodinKorkeus => 0;
        

        // Thickness
        public virtual Thickness EtusivunMainMenuItemeidenPadding => new Thickness(5, 0, 5, 5);
        /// <summary>
        /// Thickness takes left, top, right and bottom in that order, so this gives 5 on the left,
        /// 10 at the bottom and nothing on the top or right.
        /// </summary>
        public virtual Thickness MainMenuThickness => new Thickness(5, 0, 0, 10);
        /// <summary>
        /// A single argument applies 10 to all four sides.
        /// </summary>
        public virtual Thickness JasenkortinPadding => new Thickness(10);

        // Background image
        public virtual Thickness EtusivunTaustakuvaMargin => new Thickness(0);
        public virtual Aspect EtusivunTaustakuvaAspect => Aspect.AspectFill;
	}
}
