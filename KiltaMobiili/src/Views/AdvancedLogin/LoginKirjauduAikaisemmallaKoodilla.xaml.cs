/*
 * A login page that builds its view model either from an authentication manager and network helper
 * or from a login-details object, binds it as the page's binding context, and then applies login
 * background styling from the inherited settings.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using KiltaMobiili.AppComponents;

namespace KiltaMobiili.Views.AdvancedLogin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginKirjauduAikaisemmallaKoodilla : BasePages.BaseContentPage
    {
        private ViewModels.LoginKirjauduAikaisemmallaKoodillaViewModel viewModel;

        KiltaAuthenticationManager _kiltaAuthenticationManager;
        private NetworkHelper networkHelper;
        public LoginKirjauduAikaisemmallaKoodilla(KiltaAuthenticationManager authManager, NetworkHelper networkHelper) : base("LoginKirjauduAikaisemmallaKoodilla")
        {
            _kiltaAuthenticationManager = authManager;
            this.networkHelper = networkHelper;
            // The XAML is loaded before the view model exists, so bindings resolve once
            // BindingContext is assigned on the next lines.
            InitializeComponent();

            viewModel = new ViewModels.LoginKirjauduAikaisemmallaKoodillaViewModel(_kiltaAuthenticationManager, networkHelper);
            BindingContext = viewModel;
            AsetaTaustakuvaJaVarit();
        }


        /// <summary>
        /// With this constructor the manager and network helper fields stay null, and only the view
        /// model receives the given details.
        /// </summary>
        public LoginKirjauduAikaisemmallaKoodilla(BLL.Kirjautumistiedot kirjautumistiedot) : base("LoginKirjauduAikaisemmallaKoodilla")
        {
            InitializeComponent();

            viewModel = new ViewModels.LoginKirjauduAikaisemmallaKoodillaViewModel(kirjautumistiedot);
            BindingContext = viewModel;
            AsetaTaustakuvaJaVarit();
        }


        private void AsetaTaustakuvaJaVarit()
        {
            if (this.Asetukset.Tyyli.OnkoLoginTaustavari)
            {
                BackgroundColor = this.Asetukset.Tyyli.LoginTaustavari;
            }
            // The color and image checks are independent, so both can apply; the image is set only
            // when the flag is on and the image value is not blank.
            if (this.Asetukset.Tyyli.OnkoLoginTaustakuva
            && !string.IsNullOrWhiteSpace(this.Asetukset.LoginKuva))
            {
                BackgroundImageSource = this.Asetukset.LoginKuva;
            }
        }
    }
}
