/*
 * Shows a custom web view on its Index page, sending the current authentication token's data as a
 * custom header. When the web view signals a login update, the token and user data are refreshed
 * and the header is set again. The busy indicator clears once navigation finishes.
 */
using KiltaMobiili.Asetukset;
using KiltaMobiili.AppComponents;
using KiltaMobiili.ViewModels;
using KiltaMobiili.BasePages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using KiltaMobiili.CustomControls;

namespace KiltaMobiili.Views
{
    public partial class OmatTiedotHybridPage : BaseContentPage
    {
        private readonly HybridViewModel viewModel;

        public OmatTiedotHybridPage()
        {
            viewModel = new HybridViewModel(KiltaAppContext.Current.KiltaAuthenticationManager);
            // The page is its own binding context, so XAML bindings resolve against page members
            // rather than the view model.
            BindingContext = this;
            InitializeComponent();
            // Stays true until the first Navigated event reaches OnLoadFinished.
            IsBusy = true;

            webView.Source = AsetuksetBase.HaeAsetukset().WebViewSource;
            webView.CustomHeader = KiltaAppContext.Current.KiltaAuthenticationManager.AuthenticationToken.Data;
            webView.PageRequest = "Index";
            webView.RegisterLoginUpdate(UpdateAccessToken);
            webView.Navigated += OnLoadFinished; 
        }

        private async Task UpdateAccessToken()
        {
            await viewModel.UpdateAccessToken();
            await KiltaAppContext.Current.KiltaAuthenticationManager.ReloadUserData();
            // Reassigned only after both awaits finish, so the header carries the token as it
            // stands after the update and reload.
            webView.CustomHeader = KiltaAppContext.Current.KiltaAuthenticationManager.AuthenticationToken.Data;
        }

        private void OnLoadFinished(object sender, WebNavigatedEventArgs e)
        {
            IsBusy = false;
        }
    }
}
