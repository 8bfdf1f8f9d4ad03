/*
 * Bootstraps the Xamarin.Forms app. The constructor loads a settings object chosen by a
 * configuration identifier, picks a supported language and sets the default thread cultures from
 * it, then builds styles, language resources and network header values, and may create the OAuth
 * manager and show a login page. The order matters: the language must be chosen before SetLocale
 * and the header constants, and AppVersion must be set before the headers are filled. The
 * lifecycle overrides start App Center and ask for analytics consent, record the sleep time, and
 * on resume either return to the root page after a session timeout or open messages after a push
 * launch.
 */
using KiltaMobiili.Asetukset;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Language;
using KiltaMobiili.WebApi;
using KiltaMobiili.Views;

namespace KiltaMobiili
{
    public partial class App : Application
    {
        public static string AppVersion { get; set; }
        public static bool LaunchedFromPushNotification { get; set; }
        public static int ExitTime { get; set; }
        protected AsetuksetBase Asetukset { get; } 
        public static int ScreenWidth;
        public static int ScreenHeight;
        public App(string version , string konfiguraatioTunniste = "Testi", bool navigateToMainPage = true)

        {
            // The static identifier is assigned before HaeAsetukset runs, and the returned object
            // feeds every later step of the constructor.
            AsetuksetBase.Konfiguraatiotunniste = konfiguraatioTunniste;
            Asetukset = AsetuksetBase.HaeAsetukset();
            KiltaMobiili.Language.LanguageManager.SelectedLanguage = GetCurrentLanguage();
            SetLocale();


            // The added listener's delegate ignores every message it receives.
            Xamarin.Forms.Internals.Log.Listeners.Add(new Xamarin.Forms.Internals.DelegateLogListener((arg1, arg2) => { }));

            // Resources start as an empty dictionary before InitializeComponent and before the
            // style and language resources are added to it.
            Current.Resources = new ResourceDictionary();
            InitializeComponent(); //Requires InitializeComponent call
            AppVersion = version;
            Styles.AddStyleResources(Current.Resources, Asetukset.Tyyli);
            KiltaMobiili.Language.LanguageManager.LoadResources();
            SetNetworkRequestHeaderConstants();
            if (Asetukset.OAuthLoginInUse)
            {
                OAuthManager.Instance(Asetukset.WebApiUrl, null);
            }

            // Passing false lets the caller call the public NavigateToMainPage later.
            if (navigateToMainPage)
            {
                NavigateToMainPage();
            }
        }

        private void SetNetworkRequestHeaderConstants()
        {
            NetworkRequestHeaderConstants.language = LanguageManager.SelectedLanguage.Value;
            NetworkRequestHeaderConstants.platform = Device.RuntimePlatform;
            NetworkRequestHeaderConstants.version = AppVersion;
        }

        public void NavigateToMainPage()
        {
            PageManager pageManager = Asetukset.PageManager;
            Page page = pageManager.GetLoginPage();
            // The advanced login page replaces the default one, but GetLoginPage is still called
            // first.
            if (Asetukset.IsAdvancedLogin) page = pageManager.GetAdvancedLoginPage();
            MainPage = new NavigationPage(page);
        }

        /// <summary>
        /// Preference order is the persisted language, then the device language, then the first
        /// supported language. A persisted code that is not in TuetutKielet returns Kieli.Undefined
        /// directly, without falling through to the device language.
        /// </summary>
        protected virtual Kieli GetCurrentLanguage()
        {

            if (Settings.PersistentSettings.SelectedLanguage != Kieli.Undefined.Value)
            {
                return HaeKieliTuettujenJoukosta(Settings.PersistentSettings.SelectedLanguage);
            }

            string kielikoodi = DependencyService.Get<ILocale>().GetCurrentLanguageCode();
            Kieli kieli = HaeKieliTuettujenJoukosta(kielikoodi);
            if (kieli.Value != Kieli.Undefined.Value)
            {
                return kieli;
            }

            // An empty TuetutKielet makes this index throw.
            return Asetukset.TuetutKielet[0];
        }

        /// <summary>
        /// Linear search with an exact string comparison. The first match wins, and no match yields
        /// Kieli.Undefined.
        /// </summary>
        private Kieli HaeKieliTuettujenJoukosta(string kielikoodi)
        {
            foreach (Kieli kieli in Asetukset.TuetutKielet)
            {
                if (kieli.Value == kielikoodi)
                {
                    return kieli;
                }
            }

            return Kieli.Undefined;
        }

        protected virtual void SetLocale()
        {
            // Example: language "fi" and region "FI" give "fi-FI". If the CultureInfo constructor
            // throws for that name, the language's DefaultRegion is used instead, and that
            // fallback is not guarded.
            string regionKielessa = DependencyService.Get<ILocale>().GetCurrentRegion();
            Kieli kieli = LanguageManager.SelectedLanguage;

            try
            {
                string kielikoodiRegionilla = kieli.Value + "-" + regionKielessa;
                CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(kielikoodiRegionilla);
                CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(kielikoodiRegionilla);
            }
            catch (Exception)
            {
                string kielikoodiRegionilla = kieli.Value + "-" + kieli.DefaultRegion;
                CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(kielikoodiRegionilla);
                CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(kielikoodiRegionilla);
            }
        }



        /// <summary>
        /// As an async void override, exceptions and awaits here are not observed by the caller.
        /// </summary>
        protected override async void OnStart()
        {
            // Handle when your app starts
            AppCenter.Start("ios=" + Asetukset.AppCenterIosId + ";" + "android=" + Asetukset.AppCenterAndroidId,
               typeof(Analytics), typeof(Crashes));

            if (Asetukset.AppCenterAnalyticsKaytossa)
            {
                // The consent dialog is shown only once. Accepting (Hyvaksy) stores true.
                if (!Settings.PersistentSettings.AppCenterAnalyticsConsentAsked)
                {

                    Labels tekstit = LanguageManager.Labels;
                    Messages viestit = LanguageManager.Messages;

                    Settings.PersistentSettings.AppCenterAnalyticsLinkingConsent =
                        await Current.MainPage.DisplayAlert(tekstit.AppCenterNotificationTitle,
                                                        viestit.AppCenterNotificationMessage,
                                                        tekstit.Hyvaksy, tekstit.Hylkaa);

                    Settings.PersistentSettings.AppCenterAnalyticsConsentAsked = true;
                }
            }
            // This runs whether or not AppCenterAnalyticsKaytossa is set, and it uses the
            // anonymous consent flag rather than the linking consent asked above.
            await Analytics.SetEnabledAsync(Settings.PersistentSettings.AppCenterAnalyticsAnonymousConsent);

            if(Asetukset.OnkoGoogleAnalyticsKaytossa && AppComponents.Analytics.Analytics.Instance.Consent)
            {
                AppComponents.Analytics.Analytics.Instance.Initialize();
            }
        }

        protected async void PopModalAsync()
        {
            await MainPage.Navigation.PopModalAsync();
        }

        protected async void PopToRootAsync()
        {
            await MainPage.Navigation.PopToRootAsync();
        }

        protected override void OnSleep()
        {
            ExitTime = Environment.TickCount;
            // Only the top modal is popped, and only when more than one modal is open.
            if (MainPage.Navigation.ModalStack.Count > 1)
            {
                PopModalAsync();
            }
        }

        protected override void OnResume()
        {
            // Both values are millisecond tick counts. Example: 90000 ms × TicksPerMillisecond
            // (10000) gives a 90-second TimeSpan to compare with SessionLength.
            long timeSinceWeWentToSleep = Environment.TickCount - ExitTime;
            TimeSpan sinceWeWentToSleep = new TimeSpan(timeSinceWeWentToSleep*TimeSpan.TicksPerMillisecond);
            // The timeout applies only without OAuth. Because of the else, a timed-out resume
            // skips the push navigation and leaves LaunchedFromPushNotification set.
            if (!Asetukset.OAuthLoginInUse && sinceWeWentToSleep > Asetukset.SessionLength)
            {
                PopToRootAsync();
            }

            else if (LaunchedFromPushNotification)
            {
                // The flag is cleared before navigating, so a later resume does not open messages
                // again.
                LaunchedFromPushNotification = false;
                KiltaAppContext.Current.Asetukset.PageManager.GoToMessages();
            }
        }
    }
}
