/*
 * Drives the screen where a member types a login code: it shows the email and SMS sections only
 * for the contact details it was given, and on submit sends the member number and code to the
 * authentication manager. A successful result clears the error state and hands control to
 * LoginHelper for the steps after login. A failed result sets Failed and a localized message
 * chosen from the result's status code. The commands and all visible state are bindable properties
 * that raise change notifications, so the page reacts to each assignment.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace KiltaMobiili.ViewModels
{
    public class LoginSyotaKoodiViewModel : ViewModelBase
    {
        readonly object _kayttaja;
        /// <summary>
        /// Member number sent with the code; only the public five-argument constructor sets it, so
        /// it stays null when the Kirjautumistiedot constructor is used.
        /// </summary>
        readonly string _jasennumero;
        readonly string _webApiUrl;
        readonly KiltaAuthenticationManager _authManager;

        /// <summary>
        /// Visibility flags for the page: the email and SMS sections with their headers, and
        /// ValiOtsikko, the separator that is shown only when both sections are.
        /// </summary>
        bool tekstiviestivalitys;
        bool emailvalitys;
        bool tekstiviestivalitysOtsikko;
        bool emailvalitysOtsikko;
        bool valiOtsikko;

        string email;
        string puhelinnumero;
        string virheviesti;
        string koodi;
        bool failed;
        bool naytaPaluulinkki;

        Command muokkaaRekisteroitymistaCommand;

        Command loginCommand;

        /// <summary>
        /// Builds only the display state from stored login details; it does not chain to the
        /// private constructor, so LoginCommand, the API URL and the authentication manager are not
        /// set by this path.
        /// </summary>
        public LoginSyotaKoodiViewModel(Kirjautumistiedot kirjautumistiedot)
        {
            Kirjautumistiedot = kirjautumistiedot;
            Email = kirjautumistiedot.Sahkoposti;
            Puhelinnumero = kirjautumistiedot.Puhelinnumero;

            Emailvalitys = false;
            EmailvalitysOtsikko = false;
            Tekstiviestivalitys = false;
            TekstiviestivalitysOtsikko = false;

            //asetetaan emali-osa näkyviin jos emaili ei ole null

            Emailvalitys = EmailvalitysOtsikko = !string.IsNullOrEmpty(Email);

            //asetetaan puhelinnumero-osa näkyviin jos puhelinnumero ei ole null
            Tekstiviestivalitys = TekstiviestivalitysOtsikko = !string.IsNullOrEmpty(Puhelinnumero);

            // The separator needs both sections: for example, an email with an empty phone number
            // shows only the email section and no separator.
            ValiOtsikko = Tekstiviestivalitys && Emailvalitys;
        }

        /// <summary>
        /// Shared setup for the public five-argument constructor: stores the API URL and
        /// authentication manager and wires LoginCommand to CallDoLogin.
        /// </summary>
        private LoginSyotaKoodiViewModel(string webApiUrl, KiltaAuthenticationManager authManager)
        {
            _webApiUrl = webApiUrl;
            _authManager = authManager;

            LoginCommand = new Command(CallDoLogin);
        }

        public LoginSyotaKoodiViewModel(string jasennumero, string email, string puhelinnumero, string webApiUrl, KiltaAuthenticationManager authManager)
            : this(webApiUrl, authManager)
        {
            _jasennumero = jasennumero;
            _webApiUrl = webApiUrl;
            _kayttaja = null;
            Email = email;
            Puhelinnumero = puhelinnumero;

            Emailvalitys = false;
            EmailvalitysOtsikko = false;
            Tekstiviestivalitys = false;
            TekstiviestivalitysOtsikko = false;

            //asetetaan emali-osa näkyviin jos emaili ei ole null

            Emailvalitys = EmailvalitysOtsikko = !string.IsNullOrEmpty(Email);

            //asetetaan puhelinnumero-osa näkyviin jos puhelinnumero ei ole null
            Tekstiviestivalitys = TekstiviestivalitysOtsikko = !string.IsNullOrEmpty(Puhelinnumero);

            ValiOtsikko = Tekstiviestivalitys && Emailvalitys;
        }

        public Kirjautumistiedot Kirjautumistiedot { get; set; }

        public bool Tekstiviestivalitys
        {
            get { return tekstiviestivalitys; }
            set
            {
                tekstiviestivalitys = value;
                OnPropertyChanged("Tekstiviestivalitys");
            }
        }

        public bool Emailvalitys
        {
            get { return emailvalitys; }
            set
            {
                emailvalitys = value;
                OnPropertyChanged("Emailvalitys");
            }
        }

        public bool TekstiviestivalitysOtsikko
        {
            get { return tekstiviestivalitysOtsikko; }
            set
            {
                tekstiviestivalitysOtsikko = value;
                OnPropertyChanged("TekstiviestivalitysOtsikko");
            }
        }

        public bool EmailvalitysOtsikko
        {
            get { return emailvalitysOtsikko; }
            set
            {
                emailvalitysOtsikko = value;
                OnPropertyChanged("EmailvalitysOtsikko");
            }
        }

        public bool ValiOtsikko
        {
            get { return valiOtsikko; }
            set
            {
                valiOtsikko = value;
                OnPropertyChanged("ValiOtsikko");
            }
        }

        public string Email
        {
            get { return email; }
            set
            {
                email = value;
                OnPropertyChanged("Email");
            }
        }

        public string Puhelinnumero
        {
            get { return puhelinnumero; }
            set
            {
                puhelinnumero = value;
                OnPropertyChanged("Puhelinnumero");
            }
        }

        public string Virheviesti
        {
            get { return virheviesti; }
            set
            {
                virheviesti = value;
                OnPropertyChanged("Virheviesti");
            }
        }

        public string Koodi
        {
            get { return koodi; }
            set
            {
                koodi = value;
                OnPropertyChanged("Koodi");
            }
        }

        public bool Failed
        {
            get { return failed; }
            set
            {
                failed = value;
                OnPropertyChanged("Failed");
            }
        }

        public bool NaytaPaluulinkki
        {
            get { return naytaPaluulinkki; }
            set
            {
                naytaPaluulinkki = value;
                OnPropertyChanged("NaytaPaluulinkki");
            }
        }

        /// <summary>
        /// Replacing the command also raises NaytaPaluulinkki, so a binding to the back link
        /// re-reads its flag whenever the command changes.
        /// </summary>
        public Command MuokkaaRekisteroitymistaCommand
        {
            get { return muokkaaRekisteroitymistaCommand; }
            set
            {
                muokkaaRekisteroitymistaCommand = value;
                OnPropertyChanged("MuokkaaRekisteroitymistaCommand");
                OnPropertyChanged("NaytaPaluulinkki");
            }
        }

        public Command LoginCommand
        {
            get { return loginCommand; }
            set
            {
                loginCommand = value;
                OnPropertyChanged("LoginCommand");
            }
        }

        /// <summary>
        /// Method used to bridge the fact that the command does not accept Tasks (only async void)
        /// </summary>
        public async void CallDoLogin()
        {
            // The OAuth flag comes from the app settings, not from the command parameter.
            await DoLogin(Asetukset.OAuthLoginInUse);
        }

        /// <summary>
        /// Awaits the code check and, on success, the LoginHelper hand-off before clearing IsBusy,
        /// so the busy state covers the whole login including what LoginHelper does.
        /// </summary>
        public async Task DoLogin(bool oAuthLoginInUse = false)
        {

            IsBusy = true;

            // Koodi is passed exactly as bound from the page; nothing here checks it for null or
            // empty input.
            var result = await _authManager.DoLoginGetResult(_jasennumero, Koodi, oAuthLoginInUse);
            if (result.StatusOk)
            {
                Failed = false;
                // Clearing the message after a success removes any text left by an earlier failed
                // attempt.
                Virheviesti = null;

                var loginHelper = new LoginHelper(Asetukset, _authManager);
                await loginHelper.DoLogin();
            }
            else
            {
                Failed = true;
                Virheviesti = GetLoginErrorMessage(result.StatusCode);
            }

            IsBusy = false;
        }

        /// <summary>
        /// Maps an API status to the text shown under the code field: Ok gives null, Expired gives
        /// the membership-ended message, and every other code gives the generic login failure text.
        /// </summary>
        string GetLoginErrorMessage(ApiResultStatusCode code)
        {
            switch (code)
            {
                case ApiResultStatusCode.Ok:
                    return null;
                case ApiResultStatusCode.Expired:
                    return LanguageManager.Messages.KirjautuminenEpaonnistuiJasenyysPaattynyt;
                default:
                    return LanguageManager.Messages.KirjautuminenEpaonnistui;
            }
        }
    }
}
