/*
 * First login step for this app: the member gives a surname and a mobile number, and
 * RegisterWithDetails sends them to OAuthManager, which returns an HTTP status. Validation
 * overrides the shared login view model's hook and shows its message through the inherited Virhe
 * and IsVirheVisible. LoginDirectlyByLoadingTaho instead uses OAuthManager's existing state: it
 * loads the member's Taho, copies the tokens and data into KiltaAuthenticationManager and runs
 * LoginHelper.DoLogin.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using Xamarin.Forms;

namespace Ixrovel.ViewModels
{
    public class LoginKirjautuminenViewModelIxrovel : LoginKirjautuminenViewModel
    {
        private string etunimi;
        public string Etunimi
        {
            get => etunimi;
            set
            {
                etunimi = value;
                OnPropertyChanged("Etunimi");
            }
        }

        private string sukunimi;
        public string Sukunimi
        {
            get => sukunimi;
            set
            {
                sukunimi = value;
                OnPropertyChanged("Sukunimi");
            }
        }

        public LoginKirjautuminenViewModelIxrovel(KiltaAuthenticationManager kiltaAuthenticationManager,
            NetworkHelper networkHelper) : base(kiltaAuthenticationManager, networkHelper)
        {
        }

        /// <summary>
        /// True whenever OAuthManager's refresh token is non-null; the token itself is not checked.
        /// </summary>
        public bool HasRenewToken()
        {
            return OAuthManager.Instance().RefreshToken != null;
        }

        /// <summary>
        /// Clears the previous error first, so the message hides once the input passes. Surname is
        /// checked before phone, so with both missing only the surname message shows. The phone
        /// accepts only digits, plus signs, commas and spaces.
        /// </summary>
        protected override bool Validate()
        {
            IsVirheVisible = false;
            if (string.IsNullOrEmpty(Sukunimi))
            {
                Virhe = Ixrovel.Language.LanguageManagerIxrovel.CustomContent.SukunimiPakollinen;
                IsVirheVisible = true;
                return false;
            }
            else
            {
                if (string.IsNullOrEmpty(Matkapuhelin) || !Regex.IsMatch(Matkapuhelin, @"^[0-9,+, ]*$"))
                {
                    Virhe = LanguageManager.Messages.MatkapuhelinPakollinen;
                    IsVirheVisible = true;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Built afresh on each read from the current fields. Spaces are stripped from the phone,
        /// e.g. "040 123 4567" gives "0401234567", and a null phone stays null.
        /// </summary>
        public Kirjautumistiedot Kirjautumistiedot
        {
            get => new Kirjautumistiedot
            {
                Sukunimi = Sukunimi,
                Puhelinnumero = Matkapuhelin?.Trim().Replace(" ", "")
            };
        }
        public async Task<bool> LoginDirectlyByLoadingTaho()
        {
            IsBusy = true;
            // No token is passed to the repository here; tokens reach KiltaAuthenticationManager
            // only after the load succeeds.
            var res = await new TahoWebRepository(AsetuksetBase.HaeAsetukset().WebApiUrl).Get();
            IsBusy = false;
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

            return false;
        }

        public async Task<bool> RegisterWithDetails()
        {
            // Validate sets its own message, and the failing branch also shows an Unauthorized
            // error.
            if (Validate())
            {
                //sukunimellä ja puhelinnumerolla rekisteröityminen
                IsBusy = true;
                var loginStatusCode = await OAuthManager.Instance().RegisterWithDetails(Kirjautumistiedot);
                IsBusy = false;

                if (loginStatusCode != System.Net.HttpStatusCode.OK)
                {
                    KiltaNotificator.DisplayError(loginStatusCode);
                }

                return loginStatusCode == System.Net.HttpStatusCode.OK;
            }
            KiltaNotificator.DisplayError(System.Net.HttpStatusCode.Unauthorized);
            return false;
        }
    }
}
