/*
 * A login page that builds its view model from the base page's authentication manager and network
 * helper, binds to it, and applies title, heading and configured login colors. Each time it
 * appears, it runs the advanced-login check and, if that returns false, starts analytics, awaits
 * authentication and notification tasks, then enables the button.
 */
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using Microsoft.AppCenter.Analytics;
using System;
using Xamarin.Forms;

namespace KiltaMobiili.Views.AdvancedLogin
{
    public partial class LoginKirjautuminen : BasePages.BaseContentPage
    {
        public LoginKirjautuminenViewModel viewModel;
        public LoginKirjautuminen() : base("LoginKirjautuminen")
        {
            InitializeComponent();
            // The view model is created before BindingContext is assigned, so the bindings resolve
            // against it.
            viewModel = new LoginKirjautuminenViewModel(KiltaAuthenticationManager, NetworkHelper);

            BindingContext = viewModel;

            AlustaTiedot();
            AsetaTaustakuvaJaVarit();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        void AlustaTiedot()
        {
            Title = LanguageManager.Labels.Kirjaudu;
            lblOtsikko.Text = Asetukset.Sovellusnimi;
        }

        void AsetaTaustakuvaJaVarit()
        {
            // The background is replaced only when the style enables it; the link color is always
            // set.
            if (Asetukset.Tyyli.OnkoLoginTaustavari) { this.BackgroundColor = Asetukset.Tyyli.LoginTaustavari; }
            lLinkki.TextColor = Asetukset.Tyyli.LoginLinkkiVari;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (!await viewModel.CheckAdvancedLogin())
            {
                viewModel.AlustaGoogleAnalytics();
                await viewModel.HandleAuthenticationAndNotificationTasks();
                // Enabled only after the awaited tasks finish, and only when the check returned
                // false.
                viewModel.IsButtonEnabled = true;
            }
        }
    }
}
