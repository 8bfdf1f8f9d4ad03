/*
 * Runs the login page along two paths. One is a username and password login through the
 * authentication manager. The other is a startup path for a user who is already authenticated: it
 * checks the phone lock requirement, then server notifications, then reloads user data before
 * continuing. Both paths end in PostLoginProcedures, which reloads user data and lets LoginHelper
 * act on the logged-in user. Virtual hooks let subclasses replace the credential check and the
 * data reload, and settings-driven properties decide which login links and info texts the page
 * shows.
 */
using KiltaMobiili.Language;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.Views;
using KiltaMobiili.WebApi;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace KiltaMobiili.ViewModels
{
    public class LoginViewModel : ViewModelBase
    {
        protected KiltaAuthenticationManager KiltaAuthenticationManager;

        protected NetworkHelper networkHelper;
        
        public ICommand LoginCommand { get; }

        public LoginViewModel(KiltaAuthenticationManager kiltaAuthenticationManager, NetworkHelper networkHelper)
        {
            LoginCommand = new Command(HandleLogin);

            KiltaAuthenticationManager = kiltaAuthenticationManager;

            this.networkHelper = networkHelper;
        }

        string username;

        public string Username
        {
            get { return username; }
            set
            {
                username = value;
                OnPropertyChanged("Username");
            }
        }

        string password;

        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                OnPropertyChanged("Password");
            }
        }

        string virhe;

        public string Virhe
        {
            get { return virhe; }
            set
            {
                virhe = value;
                OnPropertyChanged("Virhe");
            }
        }

        bool isVirheVisible;

        public bool IsVirheVisible
        {
            get { return isVirheVisible; }
            set
            {
                isVirheVisible = value;
                OnPropertyChanged("IsVirheVisible");
            }
        }

        bool isButtonEnabled;

        public bool IsButtonEnabled
        {
            get { return isButtonEnabled; }
            set
            {
                isButtonEnabled = value;
                OnPropertyChanged("IsButtonEnabled");
            }
        }

        /// <summary>
        /// async void because it runs as a command handler; the outcome reaches the page only
        /// through Virhe, IsVirheVisible and IsBusy.
        /// </summary>
        protected virtual async void HandleLogin()
        {
            IsBusy = true;
            
            ApiResult<Taho> logInResult = await CheckCredentialsAndSaveUserData();

            // Expired and the other failures get different texts; on Ok, Virhe keeps any earlier
            // text but is hidden by IsVirheVisible below.
            if (logInResult.StatusCode == ApiResultStatusCode.Expired)
            {
                Virhe = LanguageManager.Messages.KirjautuminenEpaonnistuiJasenyysPaattynyt;
            }

            if (logInResult.StatusCode != ApiResultStatusCode.Ok
                && logInResult.StatusCode != ApiResultStatusCode.Expired)
            {
                Virhe = LanguageManager.Messages.KirjautuminenEpaonnistui;
            }

            IsVirheVisible = !logInResult.StatusOk;

            if (logInResult.StatusOk)
            {
                await PostLoginProcedures();
            }

            IsBusy = false;
        }

        /// <summary>
        /// Overridable credential check; the base version sends Username and Password unchanged to
        /// the authentication manager.
        /// </summary>
        protected virtual async Task<ApiResult<Taho>> CheckCredentialsAndSaveUserData()
        {
           return await KiltaAuthenticationManager.DoLoginGetResult(Username, Password);
        }

        /// <summary>
        /// Asks the version endpoint about this platform and app version and turns the answer into
        /// a notification description. When the request fails, or the status is none of the four
        /// handled values, the notification is returned just as it was constructed.
        /// </summary>
        public async Task<ServerNotificationData> HasServerNotification()
        {
            var webRepo = new AppUpdateWebRepository(Asetukset.WebApiUrl);

            var result = await webRepo.GetVersionInfo(Device.RuntimePlatform, App.AppVersion);

            var notification = new ServerNotificationData();

            if (result.StatusOk)
            {
                // Enum.Parse throws if the server's status string matches no
                // MobileAppVersionStatusCode name.
                var statusCode = (MobileAppVersionStatusCode)Enum.Parse(typeof(MobileAppVersionStatusCode), result.Result.StatusCode);

                switch (statusCode)
                {
                    case MobileAppVersionStatusCode.UpdateAvailable:

                        notification.NotificationTitle = LanguageManager.Messages.UusiVersioSaatavilla;
                        notification.NotificationContent = LanguageManager.Messages.UusiVersioSisalto;
                        notification.NotificationButtonText = LanguageManager.Messages.MeneSovelluskauppaan;
                        notification.ButtonAction = () =>
                        {
                            // Opens the iTunes URL on iOS and the Google Play URL on every other
                            // platform.
                            Launcher.OpenAsync(new Uri(Device.RuntimePlatform == "iOS" ? AsetuksetBase.HaeAsetukset().ITunesUrl : AsetuksetBase.HaeAsetukset().GooglePlayUrl));
                        };
                        notification.Type = ServerNotificationData.NotificationType.UpdateAvailable;

                        break;

                    // Same title and store button as UpdateAvailable, but different content text
                    // and the UpdateRequired type.
                    case MobileAppVersionStatusCode.UpdateNecessary:

                        notification.NotificationTitle = LanguageManager.Messages.UusiVersioSaatavilla;
                        notification.NotificationContent = LanguageManager.Messages.JatkaaksesiKayttoa;
                        notification.NotificationButtonText =  LanguageManager.Messages.MeneSovelluskauppaan;
                        notification.ButtonAction = () =>
                        {
                            Launcher.OpenAsync(new Uri(Device.RuntimePlatform == "iOS" ? AsetuksetBase.HaeAsetukset().ITunesUrl : AsetuksetBase.HaeAsetukset().GooglePlayUrl));
                        };
                        notification.Type = ServerNotificationData.NotificationType.UpdateRequired;

                        break;

                    // Notification and ApplicationBlocked set no button text or action.
                    case MobileAppVersionStatusCode.Notification:

                        notification.NotificationTitle = LanguageManager.Messages.Huomio;
                        notification.NotificationContent = "Vapaa teksti pavelimelta";
                        notification.Type = ServerNotificationData.NotificationType.NotificationAvailable;

                        break;

                    case MobileAppVersionStatusCode.ApplicationBlocked:

                        notification.NotificationTitle = LanguageManager.Messages.Ongelma;
                        notification.NotificationContent = LanguageManager.Messages.JarjestelmaHairio;
                        notification.Type = ServerNotificationData.NotificationType.Blocked;

                        break;
                }
            }
            return notification;
        }

        /// <summary>
        /// Startup path for a session that is already authenticated. The order matters: the
        /// lock-code check may drop the authentication first, and the notification check, reload
        /// and post-login steps run only for a session that is still authenticated after it.
        /// </summary>
        public async Task HandleAuthenticationAndNotificationTasks()
        {
            IsBusy = true;

            // IsPassCode(true) is false only when settings require a phone lock and none is set;
            // it then shows a notice and the session is invalidated.
            if (KiltaAuthenticationManager.UserIsAuthenticated && !IsPassCode(true))
            {
                await this.KiltaAuthenticationManager.InvalidateAuthentication();
            }

            if (KiltaAuthenticationManager.UserIsAuthenticated)
            {
                bool userHasAccess = true;

                if (Asetukset.ServerNotificationsEnabled && networkHelper.IsConnectionAvailable())
                {
                    // Any shown notification, whether an update, a message or a block, denies
                    // access for this run.
                    var notificationShown = await CheckServerNotifications();
                    userHasAccess = !notificationShown;
                }

                if (userHasAccess)
                {
                    // Offline, the reload here is skipped, but PostLoginProcedures below still
                    // calls ReloadUserData.
                    if (networkHelper.IsConnectionAvailable())
                    {
                        await ReloadUserData();
                    }

                    // Authentication is read again after the reload, and the post-login steps run
                    // only if it still holds.
                    if (KiltaAuthenticationManager.UserIsAuthenticated)
                    {
                        await PostLoginProcedures();
                    }
                }
            }

            IsBusy = false;
        }

        protected virtual async Task ReloadUserData()
        {
           await KiltaAuthenticationManager.ReloadUserData();            
        }

        /// <summary>
        /// Shared ending of both login paths. It reloads user data, so an online user on the
        /// startup path is reloaded twice, and then lets LoginHelper act on the logged-in user.
        /// </summary>
        protected async Task PostLoginProcedures()
        {
            // Ladataan käyttäjän tiedot vielä uusiksi (jos tiedot ovat muuttuneet, huomataan viimeistään nyt)
            await ReloadUserData();

            // Toimitaan kirjautuneen käyttäjän mukaan
            var loginHelper = new LoginHelper(Asetukset, KiltaAuthenticationManager);
            await loginHelper.DoLogin();
        }

        protected virtual async Task OnLogin()
        {
        }

        /// <summary>
        /// Fetches the app text resources with the current token and, on success, replaces
        /// DataManager's resources with a Key-to-Value dictionary; ToDictionary throws if two
        /// entries share a key.
        /// </summary>
        private async Task LoadAppResources()
        {
            var webRepo = new AppResourceWebRepository(Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken);

            // Ladataan tekstit
            var teksti = await webRepo.GetAll();

            if (teksti.StatusOk)
            {
                DataManager.Instance.AppResources = teksti.Result.ToDictionary(x => x.Key, y => y.Value);
            }
        }

        /// <summary>
        /// Returns true when a notification of any type but NoData was shown as a modal page built
        /// by the page manager.
        /// </summary>
        private async Task<bool> CheckServerNotifications()
        {
            var notification = await HasServerNotification();

            if (notification.Type != ServerNotificationData.NotificationType.NoData)
            {
                await Application.Current.MainPage.Navigation.PushModalAsync(Asetukset.PageManager.GetApplicationBlockedPage(notification));
                return true;
            }

            return false;
        }

        /// <summary>
        /// When no link text is set, the link itself is shown as the text; for example, a null text
        /// and a set link shows the link as its own label. The link row is shown only when the link
        /// is not blank.
        /// </summary>
        public string KirjautumisenLinkinTeksti => Asetukset.KirjautumisenLinkinTeksti ?? Asetukset.KirjautumisenLinkki;

        public bool NaytaKirjautumisenLinkki => !string.IsNullOrWhiteSpace(Asetukset.KirjautumisenLinkki);

        public bool NaytaKirjautumisenInfoteksti => !string.IsNullOrWhiteSpace(Asetukset.KirjautumisenInfoTeksti);

        public string KirjautumisenLinkinTeksti2 => Asetukset.KirjautumisenLinkinTeksti2 ?? Asetukset.KirjautumisenLinkki2;

        public bool NaytaKirjautumisenLinkki2 => !string.IsNullOrWhiteSpace(Asetukset.KirjautumisenLinkki2);

        public bool NaytaKirjautumisenInfoteksti2 => !string.IsNullOrWhiteSpace(Asetukset.KirjautumisenInfoTeksti2);

        /// <summary>
        /// Runs only when analytics is enabled in settings. The consent dialog appears once; its
        /// answer and the asked flag are stored on the analytics singleton, and initialization
        /// follows only with consent, whether it was given now or earlier.
        /// </summary>
        public async void AlustaGoogleAnalytics()
        {
            if (AsetuksetBase.HaeAsetukset().OnkoGoogleAnalyticsKaytossa)
            {
                var consentGiven = AppComponents.Analytics.Analytics.Instance.Consent;

                if (!AppComponents.Analytics.Analytics.Instance.ConsentAsked)
                {
                    consentGiven = await Application.Current.MainPage.DisplayAlert(LanguageManager.Labels.Huomio, LanguageManager.Messages.AnnatkoLuvanSeuraamiselle, LanguageManager.Labels.Kyllä, LanguageManager.Labels.En);
                    AppComponents.Analytics.Analytics.Instance.Consent = consentGiven;
                    AppComponents.Analytics.Analytics.Instance.ConsentAsked = true;
                }

                if (AppComponents.Analytics.Analytics.Instance.Consent)
                {
                    AppComponents.Analytics.Analytics.Instance.Initialize();
                }
            }
        }

        /// <summary>
        /// Returns false only when settings require a phone lock and the device service reports
        /// that none is set; every other case returns true.
        /// </summary>
        private bool IsPassCode(bool showDialog = false)
        {
            if(AsetuksetBase.HaeAsetukset().VaaditaankoPuhelimenLukitus == true)
            {
                if(DependencyService.Get<ILockCodeStatus>().IsLockCodeSet() == false)
                {
                    if(showDialog == true)
                    {
                        // The alert is not awaited, so the caller continues while it is showing.
                        Application.Current.MainPage.DisplayAlert(LanguageManager.Labels.Huomio, LanguageManager.Messages.LukituskoodiVaaditaan, LanguageManager.Labels.Ok);

                    }
                    return false;
                }
                return true;
            }
            return true;
        }
    }
}
