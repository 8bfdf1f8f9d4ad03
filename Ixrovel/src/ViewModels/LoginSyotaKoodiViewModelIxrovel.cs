/*
 * Code entry step of login: shows where the one-time code was sent and signs in with it. The
 * constructor copies the email and phone from the details collected earlier and turns them into
 * visibility flags for the email note, the text-message note and the separator between them.
 * LoginWithCredentials sends the stored phone number and the typed code to OAuthManager, then
 * loads the member's Taho and finishes login through LoginHelper.DoLogin. Any failing status is
 * shown through KiltaNotificator and returns false.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using Xamarin.Forms;

namespace Ixrovel.ViewModels
{
    public class LoginSyotaKoodiViewModelIxrovel : ViewModelBase
    {
        /// <summary>
        /// Shown when a phone number is known; set in the constructor.
        /// </summary>
        private bool tekstiviestivalitys;
        public bool Tekstiviestivalitys
        {
            get => tekstiviestivalitys;
            set
            {
                tekstiviestivalitys = value;
                OnPropertyChanged("Tekstiviestivalitys");
            }
        }

        private bool emailvalitys;
        public bool Emailvalitys
        {
            get => emailvalitys;
            set
            {
                emailvalitys = value;
                OnPropertyChanged("Emailvalitys");
            }
        }


        /// <summary>
        /// Heading counterpart of Tekstiviestivalitys; the constructor gives both the same value.
        /// </summary>
        private bool tekstiviestivalitysOtsikko;
        public bool TekstiviestivalitysOtsikko
        {
            get => tekstiviestivalitysOtsikko;
            set
            {
                tekstiviestivalitysOtsikko = value;
                OnPropertyChanged("TekstiviestivalitysOtsikko");
            }
        }


        private bool emailvalitysOtsikko;
        public bool EmailvalitysOtsikko
        {
            get => emailvalitysOtsikko;
            set
            {
                emailvalitysOtsikko = value;
                OnPropertyChanged("EmailvalitysOtsikko");
            }
        }

        /// <summary>
        /// Separator flag, true only when both an email and a phone number are known.
        /// </summary>
        private bool valiOtsikko;
        public bool ValiOtsikko
        {
            get => valiOtsikko;
            set
            {
                valiOtsikko = value;
                OnPropertyChanged("ValiOtsikko");
            }
        }
    

        /// <summary>
        /// Display copies of the details; login reads the phone from Kirjautumistiedot, not from
        /// these.
        /// </summary>
        private string email;
        public string Email
        {
            get => email;
            set
            {
                email = value;
                OnPropertyChanged("Email");
            }
        }

        private string puhelinnumero;
        public string Puhelinnumero
        {
            get => puhelinnumero;
            set
            {
                puhelinnumero = value;
                OnPropertyChanged("Puhelinnumero");
            }
        }

        private string virheviesti;
        public string Virheviesti
        {
            get => virheviesti;
            set
            {
                virheviesti = value;
                OnPropertyChanged("Virheviesti");
            }
        }

        /// <summary>
        /// The typed code is sent as it is, with no trimming or format check in this class.
        /// </summary>
        private string koodi;
        public string Koodi
        {
            get => koodi;
            set
            {
                koodi = value;
                OnPropertyChanged("Koodi");
            }
        }

        private bool failed;
        public bool Failed
        {
            get => failed;
            set
            {
                failed = value;
                OnPropertyChanged("Failed");
            }
        }

        private bool naytaPaluulinkki;
        public bool NaytaPaluulinkki
        {
            get => naytaPaluulinkki;
            set
            {
                naytaPaluulinkki = value;
                OnPropertyChanged("NaytaPaluulinkki");
            }
        }

        /// <summary>
        /// Holds the details from the earlier step. It must not be null, since the constructor
        /// reads its email and phone.
        /// </summary>
        public Kirjautumistiedot Kirjautumistiedot { get; set; }

        public LoginSyotaKoodiViewModelIxrovel(Kirjautumistiedot kirjautumistiedot)
        {
            Kirjautumistiedot = kirjautumistiedot;
            // Email and phone are the ones the code was ordered with on the first step.
            Email = kirjautumistiedot.Sahkoposti;
            Puhelinnumero = kirjautumistiedot.Puhelinnumero;

            Emailvalitys = false;
            EmailvalitysOtsikko = false;
            Tekstiviestivalitys = false;
            TekstiviestivalitysOtsikko = false;

            // Chained assignment gives both properties the same value. For example, a non-empty
            // email and an empty phone set the email flags to true, the text-message flags to
            // false and ValiOtsikko to false.
            Emailvalitys = EmailvalitysOtsikko = !string.IsNullOrEmpty(Email);
            Tekstiviestivalitys = TekstiviestivalitysOtsikko = !string.IsNullOrEmpty(Puhelinnumero);

            ValiOtsikko = Tekstiviestivalitys && Emailvalitys;
        }

        private async void NavigateBack()
        {
            await Application.Current.MainPage.Navigation.PopAsync();
        }

        public async System.Threading.Tasks.Task<bool> LoginWithCredentials()
        {
            // Failed and Virheviesti are reset before the call, so an earlier failure does not
            // stay visible during a retry.
            IsBusy = true;
            Failed = false;
            Virheviesti = null;

            // Uses the phone from Kirjautumistiedot, which the constructor also copied into
            // Puhelinnumero.
            var loginStatusCode = await OAuthManager.Instance().LoginWithCredentials(Kirjautumistiedot.Puhelinnumero, Koodi);
            IsBusy = false;
            // Any status other than 200 OK is a failure, and that status is passed on to
            // KiltaNotificator.DisplayError.
            Failed = loginStatusCode != System.Net.HttpStatusCode.OK;
            if (Failed)
            {
                KiltaNotificator.DisplayError(loginStatusCode);
            }
            else
            {
                // Tokens are copied to the authentication manager only after member data loads; if
                // it fails, its status is shown and false is returned.
                var res = await new TahoWebRepository(AsetuksetBase.HaeAsetukset().WebApiUrl).Get();
                if (res.StatusOk)
                {
                    KiltaAuthenticationManager.GetInstance().AuthenticationToken = OAuthManager.Instance().AuthenticationToken;
                    KiltaAuthenticationManager.GetInstance().RefreshToken = OAuthManager.Instance().RefreshToken;
                    KiltaAuthenticationManager.GetInstance().UserData = res.Result;
                    await new LoginHelper(AsetuksetBase.HaeAsetukset(), KiltaAuthenticationManager.GetInstance()).DoLogin();
                    return true;
                }
                else
                {
                    KiltaNotificator.DisplayError(res.HttpStatusCode);
                }
            }
            return false;
        }

        private string GetLoginErrorMessage(ApiResultStatusCode code)
        {
            switch (code)
            {
                case ApiResultStatusCode.Ok:
                    return null;
                case ApiResultStatusCode.MembershipExpired:
                    return LanguageManager.Messages.KirjautuminenEpaonnistuiJasenyysPaattynyt;
                default:
                    return LanguageManager.Messages.KirjautuminenEpaonnistui;
            }
        }

    }
}
