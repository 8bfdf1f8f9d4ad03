/*
 * Sets up the login page: the constructor binds a login view model, applies an optional background
 * color from settings, resolves the platform ad interstitial and sets navigation bar visibility.
 * Each time the page appears, analytics start and authentication and notification tasks are
 * awaited before the button is enabled.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels;

namespace KiltaMobiili.Views
{
    /// <summary>
    /// Kirjautumissivu
    /// </summary>
    public partial class Login : BaseContentPage
    {
        public readonly LoginViewModel viewModel;
        private readonly IAdInterstitial adInterstitial;

        public Login(bool navigationBar = false) : base("Kirjautuminen")
        {
            InitializeComponent();
            viewModel = new LoginViewModel(KiltaAuthenticationManager, NetworkHelper);
            BindingContext = viewModel;
            // The background changes only when the style settings flag is set; otherwise the base
            // page's color remains.
            AsetaKuvaJaTaustavari();

            adInterstitial = DependencyService.Get<IAdInterstitial>();

            // With the default false, the navigation bar is hidden unless the caller passes true.
            NavigationPage.SetHasNavigationBar(this, navigationBar);
        }

        private void Show_Interstitial(object sender, EventArgs e)
        {
            adInterstitial.ShowAd();
        }

        private void AsetaKuvaJaTaustavari()
        {
            if (Asetukset.Tyyli.OnkoLoginTaustavari)
            {
                BackgroundColor = Asetukset.Tyyli.LoginTaustavari;
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            viewModel.AlustaGoogleAnalytics();
            await viewModel.HandleAuthenticationAndNotificationTasks();
            // The button is enabled only after the awaited tasks complete.
            viewModel.IsButtonEnabled = true;
        }
    }
}
