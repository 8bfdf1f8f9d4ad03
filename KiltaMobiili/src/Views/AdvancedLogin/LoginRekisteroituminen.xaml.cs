/*
 * Sets up a Xamarin.Forms page. The constructor stores the authentication manager and network
 * helper, loads the compiled XAML, and binds a LoginRekisteroituminenViewModel built from those
 * same two objects. It then applies an optional login background colour from the style settings.
 * Validate reports success without checking anything.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views.AdvancedLogin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginRekisteroituminen : BaseContentPage, IValidationService
    {
        LoginRekisteroituminenViewModel viewModel;
        KiltaAuthenticationManager _kiltaAuthenticationManager;
        NetworkHelper networkHelper;
        public LoginRekisteroituminen(object kayttaja, KiltaAuthenticationManager kiltaAuthenticationManager, NetworkHelper networkHelper) : base("LoginRekisteroituminen")
        {
            _kiltaAuthenticationManager = kiltaAuthenticationManager;
            this.networkHelper = networkHelper;
            InitializeComponent();

            viewModel = new LoginRekisteroituminenViewModel(_kiltaAuthenticationManager, this.networkHelper);
            BindingContext = viewModel;

            AsetaTaustakuvaJaVarit();
        }

        private void AsetaTaustakuvaJaVarit()
        {
            // The background colour changes only when this style flag is set; otherwise the page
            // keeps its default colour.
            if (Asetukset.Tyyli.OnkoLoginTaustavari)
                this.BackgroundColor = Asetukset.Tyyli.LoginTaustavari;
        }

        public bool Validate()
        {
            return true;
        }
    }
}
