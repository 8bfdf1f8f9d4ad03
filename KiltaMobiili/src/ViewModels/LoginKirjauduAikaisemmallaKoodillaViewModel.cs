/*
 * Signs a member in with a member number and a code received earlier. LoginCommand runs
 * CallDoLogin, which passes the app's OAuth setting to DoLogin. DoLogin checks that both fields
 * are filled and asks the authentication manager to log in. On success it hands the follow-up
 * steps to LoginHelper; otherwise Failed and Virheviesti carry the error to the view. IsBusy is
 * set for the whole attempt.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KT.Utils.Mobile;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace KiltaMobiili.ViewModels
{
    public class LoginKirjauduAikaisemmallaKoodillaViewModel : ViewModelBase
    {
        private KiltaAuthenticationManager authManager;
        private NetworkHelper networkHelper;

        public LoginKirjauduAikaisemmallaKoodillaViewModel(
            KiltaAuthenticationManager authManager,
            NetworkHelper networkHelper)
        {
            this.authManager = authManager;
            this.networkHelper = networkHelper;

            loginCommand = new Command(CallDoLogin);

        }

        /// <summary>
        /// This constructor sets only Kirjautumistiedot. authManager, networkHelper and
        /// loginCommand stay unset, so LoginCommand is null for instances made this way.
        /// </summary>
        public LoginKirjauduAikaisemmallaKoodillaViewModel(Kirjautumistiedot kirjautumistiedot)
        {
            Kirjautumistiedot = kirjautumistiedot;
        }

        public Kirjautumistiedot Kirjautumistiedot { get; set; }

        private Command loginCommand;
        public Command LoginCommand
        {
            get
            {
                return loginCommand;
            }
            // The setter ignores the assigned value and only raises the notification; the getter
            // keeps returning the command made in the constructor.
            set
            {
                OnPropertyChanged("LoginCommand");
            }

        }

        private string virheviesti;
        public string Virheviesti
        {
            get
            {
                return virheviesti;
            }
            set
            {
                virheviesti = value;
                OnPropertyChanged("Virheviesti");
            }
        }

        private string jasennumero;
        public string Jasennumero
        {
            get
            {
                // Reading trims and stores the value without a change notification, so " 123 "
                // becomes "123".
                if (!string.IsNullOrEmpty(jasennumero))
                    jasennumero = jasennumero.Trim();

                return jasennumero;
            }
            set
            {
                jasennumero = value;
                OnPropertyChanged("Jasennumero");
            }
        }

        private string koodi;
        public string Koodi
        {
            get
            {
                // Trimmed the same way as Jasennumero, so the code sent to the server has no
                // surrounding spaces.
                if (!string.IsNullOrEmpty(koodi))
                    koodi = koodi.Trim();

                return koodi;
            }
            set
            {
                koodi = value;
                OnPropertyChanged("Koodi");
            }
        }

        private bool failed;
        public bool Failed
        {
            get
            {
                return failed;
            }
            set
            {
                failed = value;
                OnPropertyChanged("Failed");
            }
        }

        /// <summary>
        /// async void bridge so the parameterless Command can start the awaitable DoLogin.
        /// </summary>
        public async void CallDoLogin()
        {
            await DoLogin(Asetukset.OAuthLoginInUse);
        }

        public async Task DoLogin(bool oAuthLoginInUse = false)
        {
            IsBusy = true;
            // Reset first, because the check below reads Failed; a failure from an earlier attempt
            // would otherwise block this one.
            Failed = false;

            if (!Validate())
            {
                Virheviesti = LanguageManager.Messages.JasennumeroSekaKoodi;
                Failed = true;
            }

            if (!Failed)
            {
                // The trimmed values from the property getters are what get sent.
                if (!(await authManager.DoLogin(Jasennumero, Koodi, oAuthLoginInUse)))
                {
                    Virheviesti = LanguageManager.Messages.KirjautuminenEpaonnistui;
                    Failed = true;
                }
                else
                {
                    var loginHelper = new LoginHelper(Asetukset, authManager);
                    await loginHelper.DoLogin();                    
                }
            }

            // Reached both after a validation failure and after a server answer.
            IsBusy = false;
        }

        private bool Validate()
        {
            // Goes through the trimming getters, so a whitespace-only input like "  " trims to ""
            // and fails.
            if (string.IsNullOrEmpty(Jasennumero) || string.IsNullOrEmpty(Koodi))
                return false;

            return true;
        }


    }
}
