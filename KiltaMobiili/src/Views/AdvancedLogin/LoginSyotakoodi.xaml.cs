/*
 * Shows the login step where a code is entered, binding the page to a LoginSyotaKoodiViewModel
 * built from either separate contact details or a Kirjautumistiedot object. Each constructor sets
 * up the XAML, then the view model and binding context, then the style-driven background colour.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views.AdvancedLogin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginSyotakoodi : BaseContentPage
    {
        readonly LoginSyotaKoodiViewModel viewModel;
        readonly KiltaAuthenticationManager _kiltaAuthenticationManager;

        /// <summary>
        /// Passes the caller's authentication manager and the configured web API address to the
        /// view model along with the three identifiers.
        /// </summary>
        public LoginSyotakoodi(string jasennumero, string email, string puhelinnumero, KiltaAuthenticationManager authManager) : base("LoginSyotakoodi")
        {
            _kiltaAuthenticationManager = authManager;
            InitializeComponent();
            viewModel = new LoginSyotaKoodiViewModel(jasennumero, email, puhelinnumero, Asetukset.WebApiUrl, authManager);
            BindingContext = viewModel;

            AsetaTaustakuvaJaVarit();
        }

        public LoginSyotakoodi(Kirjautumistiedot kirjautumistiedot) : base("LoginSyotakoodi")
        {
            // The manager comes from GetInstance rather than from the caller, and is not given to
            // the view model here.
            _kiltaAuthenticationManager = KiltaAuthenticationManager.GetInstance(null);
            InitializeComponent();
            viewModel = new LoginSyotaKoodiViewModel(kirjautumistiedot);
            BindingContext = viewModel;

            AsetaTaustakuvaJaVarit();
        }

        private void AsetaTaustakuvaJaVarit()
        {
            // When the style flag is off, BackgroundColor is left as the XAML or base page set it.
            if (Asetukset.Tyyli.OnkoLoginTaustavari)
            {
                BackgroundColor = Asetukset.Tyyli.LoginTaustavari;
            }
        }
    }
}
