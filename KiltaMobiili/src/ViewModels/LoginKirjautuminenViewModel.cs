/*
 * Drives the advanced login form, where a user gives a member number, a personal identity number
 * and an email or mobile number to get a code. SiirryKoodintilausKortille validates the form.
 * Depending on Asetukset.UseRegisterUserInAdvancedLogin, it either registers the user or checks
 * that the user exists. On success it pushes the code-entry page from PageManager; otherwise it
 * reports through the inherited Virhe and IsVirheVisible. CheckAdvancedLogin lets the caller skip
 * the form when a stored login still holds. A second command opens the page for signing in with an
 * earlier code.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.WebApi;
using KT.Utils.Mobile;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace KiltaMobiili.ViewModels
{
    public class LoginKirjautuminenViewModel : LoginViewModel
    {
        #region Fields

        private Command tilaatunnusCommand;
        private Command kaytaAikaisempaaKoodiaCommand;
        private string etunimi;
        private string sukunimi;
        private string jasennumero;
        private string email;
        private string henkilotunnus;
        private string matkapuhelin;
        private string salasana;
        private bool failed;
        private string virheviesti;

        #endregion

        public LoginKirjautuminenViewModel(KiltaAuthenticationManager kiltaAuthenticationManager, NetworkHelper networkHelper) : base(kiltaAuthenticationManager, networkHelper)
        {
            this.KiltaAuthenticationManager = kiltaAuthenticationManager;
            this.networkHelper = networkHelper;

            tilaatunnusCommand = new Command(SiirryKoodintilausKortille);
            kaytaAikaisempaaKoodiaCommand = new Command(SiirryKirjauduAikaisemmallaKoodillaKortille);
        }

        #region Commands

        public Command TilaatunnusCommand
        {
            get
            {
                return tilaatunnusCommand;
            }
            // The setter ignores the assigned value and only raises the notification.
            set
            {
                OnPropertyChanged("TilaatunnusCommand");
            }
        }

        /// <summary>
        /// Bound to the navigation to the earlier-code login page.
        /// </summary>
        public Command KaytaAikaisempaaKoodiaCommand
        {
            get
            {
                return kaytaAikaisempaaKoodiaCommand;
            }
            set
            {
                OnPropertyChanged("KaytaAikaisempaaKoodiaCommand");
            }
        }

        #endregion

        #region Properties

        public string Etunimi
        {
            get
            {
                return etunimi;
            }
            set
            {
                etunimi = value;
                OnPropertyChanged("Etunimi");
            }
        }

        public string Sukunimi
        {
            get
            {
                return sukunimi;
            }
            set
            {
                sukunimi = value;
                OnPropertyChanged("Sukunimi");
            }
        }

        public string Jasennumero
        {
            get
            {
                return jasennumero;
            }
            set
            {
                jasennumero = value;
                OnPropertyChanged("Jasennumero");
            }
        }

        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
                OnPropertyChanged("Email");
            }
        }

        public string Henkilotunnus
        {
            get
            {
                return henkilotunnus;
            }
            set
            {
                henkilotunnus = value;
                OnPropertyChanged("Henkilotunnus");
            }
        }

        public string Matkapuhelin
        {
            get
            {
                return matkapuhelin;
            }
            set
            {
                matkapuhelin = value;
                OnPropertyChanged("Matkapuhelin");
            }
        }

        public string Salasana
        {
            get
            {
                return salasana;
            }
            set
            {
                salasana = value;
                OnPropertyChanged("Salasana");
            }
        }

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

        #endregion

        #region Methods

        /// <summary>
        /// async void target of TilaatunnusCommand. IsBusy is cleared before the early return so a
        /// validation failure does not leave the view busy.
        /// </summary>
        protected async void SiirryKoodintilausKortille()
        {
            IsBusy = true;

            if (!Validate())
            {
                IsBusy = false;
                return;
            }

            bool result;
            // Both branches send the same four values and give a bool that decides whether to move
            // on.
            if (Asetukset.UseRegisterUserInAdvancedLogin)
            {
                result = await this.KiltaAuthenticationManager.RegisterUser(Jasennumero, Email, Matkapuhelin, Henkilotunnus);
            }
            else
            {
                result = await this.KiltaAuthenticationManager.IsExistingUser(Jasennumero, Email, Matkapuhelin, Henkilotunnus);
            }
            
            

            if (result)
            {
                // The personal identity number is not passed to the code-entry page; only member
                // number, email and mobile are.
                await Application.Current.MainPage.Navigation.PushAsync(Asetukset.PageManager.GetAdvancedLoginSyotaKoodi(Jasennumero, Email, Matkapuhelin, KiltaAuthenticationManager));
            }
            else
            {
                // This failure text comes from Asetukset.Tekstit, while validation errors come
                // from LanguageManager.
                Virhe = Asetukset.Tekstit.EpaonnistunutKirjautuminen;
                IsVirheVisible = true;
            }


            IsBusy = false;
        }

        /// <summary>
        /// Virtual so subclasses can send the user to a different page.
        /// </summary>
        protected virtual async void SiirryKirjauduAikaisemmallaKoodillaKortille()
        {
            await Application.Current.MainPage.Navigation.PushAsync(Asetukset.PageManager.GetAdvancedLoginKirjauduAiemmallaKoodilla(KiltaAuthenticationManager, networkHelper));
        }

        /// <summary>
        /// Returns true only when a user is authenticated with user data, and either the server
        /// still returns a Taho for the stored TahoId and token, or the token is of OAuth type. An
        /// OAuth token passes even when the check returns null. IsBusy is cleared on the false
        /// paths, but not here after PostLoginProcedures.
        /// </summary>
        public async Task<bool> CheckAdvancedLogin()
        {
            var result = false;
            IsBusy = true;
            if (KiltaAuthenticationManager.UserIsAuthenticated && KiltaAuthenticationManager.UserData != null)
            {
                // A missing token is passed as null through ?.ToString().
                var taho = await KiltaAuthenticationManager.CheckIfLoginCredentialsAreStillValid(KiltaAuthenticationManager.UserData.TahoId, KiltaAuthenticationManager.AuthenticationToken?.ToString());
                if (taho != null || KiltaAuthenticationManager.AuthenticationToken?.Type == BLL.TokenType.OAuth)
                {
                    await PostLoginProcedures();
                    result = true;
                }
                else
                {
                    IsBusy = false;
                }
            }
            else
            {
                IsBusy = false;
            }

            return result;
        }

        /// <summary>
        /// Checks run in order and only the first failure is shown. For example, with both member
        /// number and email empty, only JasennumeroPakollinen appears. IsVirheVisible is cleared
        /// first, so an old error hides once the form passes.
        /// </summary>
        protected virtual bool Validate()
        {
            IsVirheVisible = false;

            if (string.IsNullOrEmpty(Jasennumero))
            {
                Virhe = LanguageManager.Messages.JasennumeroPakollinen;
                IsVirheVisible = true;
                return false;
            }

            if (string.IsNullOrEmpty(Henkilotunnus))
            {
                Virhe = LanguageManager.Messages.HenkilotunnusPakollinen;
                IsVirheVisible = true;
                return false;
            }

            // At least one contact channel is needed; the mobile number gets no format check.
            if (string.IsNullOrEmpty(Email) && string.IsNullOrEmpty(Matkapuhelin))
            {
                Virhe = LanguageManager.Messages.EmailTaiMatkapuhelinPakollinen;
                IsVirheVisible = true;
                return false;
            }

            if (!string.IsNullOrEmpty(Email) && !Regex.IsMatch(Email, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z", RegexOptions.IgnoreCase))
            {
                Virhe = LanguageManager.Messages.EmailinOikeellisuus;
                IsVirheVisible = true;
                return false;
            }

            return true;
        }

        #endregion
    }
}
