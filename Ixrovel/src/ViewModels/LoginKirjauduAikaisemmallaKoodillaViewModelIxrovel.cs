/*
 * Signs in with a code the member already received earlier: the phone number is prefilled from the
 * earlier login details and the member types the code. LoginWithCredentials validates both, asks
 * OAuthManager for tokens, then loads the member's Taho. Only when that load also succeeds are the
 * tokens and member data copied into the shared KiltaAuthenticationManager and LoginHelper.DoLogin
 * run. Each failure is shown through KiltaNotificator and yields false.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;

using Xamarin.Forms;

namespace Ixrovel.ViewModels
{
    public class LoginKirjauduAikaisemmallaKoodillaViewModelIxrovel : ViewModelBase
    {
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

        private string puhelinnumero;
        public string Puhelinnumero
        {
            get
            {
                // Reading normalizes the stored value in place by trimming it and removing every
                // space, e.g. " 040 123 45 " becomes "04012345".
                if (!string.IsNullOrEmpty(puhelinnumero))
                {
                    puhelinnumero = puhelinnumero.Trim().Replace(" ", "");
                }
                return puhelinnumero;
            }
            set
            {
                puhelinnumero = value;
                OnPropertyChanged("Puhelinnumero");
            }
        }

        private string koodi;
        public string Koodi
        {
            get
            {
                if (!string.IsNullOrEmpty(koodi))
                {
                    // Only trims, so inner spaces stay and "12 34" later fails the digits-only
                    // check.
                    koodi = koodi.Trim();
                }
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
            get => failed;
            set
            {
                failed = value;
                OnPropertyChanged("Failed");
            }
        }

        public Kirjautumistiedot Kirjautumistiedot { get; set; }

        public LoginKirjauduAikaisemmallaKoodillaViewModelIxrovel(Kirjautumistiedot kirjautumistiedot)
        {
            Kirjautumistiedot = kirjautumistiedot;
            // kirjautumistiedot must not be null, since its phone number is read here.
            Puhelinnumero = Kirjautumistiedot.Puhelinnumero;
        }

        public async Task<bool> LoginWithCredentials()
        {
            // Invalid input is reported as an Unauthorized status, the same as a rejected login.
            if (!Validate())
            {
                KiltaNotificator.DisplayError(System.Net.HttpStatusCode.Unauthorized);
                return false;
            }

            IsBusy = true;
            Failed = false;
            Virheviesti = null;
            
            var loginStatusCode = await OAuthManager.Instance().LoginWithCredentials(Puhelinnumero, Koodi);
            IsBusy = false;
            // Any status other than 200 OK counts as failed, including other success codes.
            failed = loginStatusCode != System.Net.HttpStatusCode.OK;
            if (failed)
            {
                KiltaNotificator.DisplayError(loginStatusCode);
            }
            else
            {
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

        private bool Validate()
        {
            // The code must be non-empty and digits only. The phone must be non-empty and made
            // only of digits, plus signs, commas and spaces. Both are read through their getters,
            // so trimming comes first: " 1234 " passes as "1234".
            if (string.IsNullOrEmpty(Koodi) || !Regex.IsMatch(Koodi, @"^[0-9]*$"))
            {
                return false;
            }
            else
            {
                if (string.IsNullOrEmpty(Puhelinnumero) || !Regex.IsMatch(Puhelinnumero, @"^[0-9,+, ]*$"))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
