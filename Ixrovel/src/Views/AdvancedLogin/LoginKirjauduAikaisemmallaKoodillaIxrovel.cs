/*
 * Shows a login page for earlier-saved credentials: the passed credentials go to a view model that
 * becomes the binding context, the style settings decide the background, and a click starts the
 * login.
 */
using System;
using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using Ixrovel.ViewModels;
using Xamarin.Forms;

namespace Ixrovel.Views.AdvancedLogin
{
    public partial class LoginKirjauduAikaisemmallaKoodillaIxrovel : BaseContentPage
    {
        private readonly LoginKirjauduAikaisemmallaKoodillaViewModelIxrovel _viewModel;

        public LoginKirjauduAikaisemmallaKoodillaIxrovel(Kirjautumistiedot kirjautumistiedot) : base("LoginKirjauduAikaisemmallaKoodilla")
        {
            InitializeComponent();
            // The view model is created after InitializeComponent and then set as BindingContext,
            // so the XAML bindings resolve against it.
            _viewModel = new LoginKirjauduAikaisemmallaKoodillaViewModelIxrovel(kirjautumistiedot);
            BindingContext = _viewModel;
            AsetaTaustakuvaJaVarit();
        }

        private void AsetaTaustakuvaJaVarit()
        {
            if (Asetukset.Tyyli.OnkoLoginTaustavari)
            {
                BackgroundColor = Asetukset.Tyyli.LoginTaustavari;
            }

            // Color and image are applied independently; the image is set only when its flag is on
            // and the path is not blank.
            if (Asetukset.Tyyli.OnkoLoginTaustakuva && !string.IsNullOrWhiteSpace(Asetukset.LoginKuva))
            {
                BackgroundImageSource = Asetukset.LoginKuva;
            }
        }

        private async void Handle_Clicked(object sender, EventArgs e)
        {
            // Awaited so the login runs without blocking the UI thread.
            await _viewModel.LoginWithCredentials();
        }
    }
}
