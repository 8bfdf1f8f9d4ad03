/*
 * Holds the registration form fields (names, member number, phone and email) as bindable
 * properties. RegisterCommand opens the LoginSyotakoodi page with the member number, email, phone
 * number and the authentication manager. No validation or server call happens before that
 * navigation. Etunimi and Sukunimi are not passed on. Failed and Virheviesti are available for
 * binding, but the methods of this class do not set them.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.ViewModels;
using KiltaMobiili.Views.AdvancedLogin;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace KiltaMobiili.ViewModels
{
    public class LoginRekisteroituminenViewModel : ViewModelBase
    {
        private object kayttaja;
        private IValidationService validationService;
        private KiltaAuthenticationManager _kiltaAuthenticationManager;
        private NetworkHelper networkHelper;

        public LoginRekisteroituminenViewModel(KiltaAuthenticationManager kiltaAuthenticationManager, NetworkHelper networkHelper)
        {
            // Created once in the constructor; the property is get-only, so bindings always see
            // this command.
            RegisterCommand = new Command(Rekisteroidy);
            _kiltaAuthenticationManager = kiltaAuthenticationManager;
            this.networkHelper = networkHelper;
        }

        private string etunimi;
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

        private string sukunimi;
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

        private string jasennumero;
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

        /// <summary>
        /// Runs Rekisteroidy.
        /// </summary>
        public ICommand RegisterCommand { get; }

        private string puhelinnumero;
        public string Puhelinnumero
        {
            get
            {
                return puhelinnumero;
            }
            set
            {
                puhelinnumero = value;
                OnPropertyChanged("Puhelinnumero");
            }
        }

        private string email;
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
        /// async void command target. IsBusy stays true until PushAsync completes and is then
        /// cleared.
        /// </summary>
        private async void Rekisteroidy()
        {
            IsBusy = true;
            // Unlike LoginKirjautuminenViewModel, the next page is created directly here instead
            // of through Asetukset.PageManager. The values are passed as they stand, possibly
            // empty or null.
            await Application.Current.MainPage.Navigation.PushAsync(new LoginSyotakoodi(Jasennumero, Email, Puhelinnumero, _kiltaAuthenticationManager));
            IsBusy = false;
        }
    }
}
