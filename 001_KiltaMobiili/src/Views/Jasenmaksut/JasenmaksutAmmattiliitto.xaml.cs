using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels.Jasenmaksut;
using KT.Utils.Mobile;
using KiltaMobiili.WebApi;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views.Jasenmaksut
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JasenmaksutAmmattiliitto : BaseContentPage
    {
        readonly JasenmaksutUusiViewModel viewModel;

        public JasenmaksutAmmattiliitto()
        {
            InitializeComponent();
            viewModel = new JasenmaksutUusiViewModel(KiltaAuthenticationManager);
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            // Loads only once per appearance cycle; navigation handlers reset DataLoaded so
            // returning pages refresh.
            if (!viewModel.DataLoaded)
            {
                viewModel.LoadData();
            }
        }

        private async void Handle_SiirryLaskuriin_Clicked(object sender, EventArgs e)
        {
            // Clearing the flag makes OnAppearing reload the invoice list when this page returns
            // from the calculator, since data may have changed there.
            viewModel.DataLoaded = false;
            await Navigation.PushAsync(Asetukset.PageManager.GetJasenmaksulaskuriPage());
        }

        private async void Handle_SiirryVapautuksiin_Clicked(object sender, EventArgs e)
        {
            viewModel.DataLoaded = false;
            await Navigation.PushAsync(Asetukset.PageManager.GetJasenmaksuvapautusPage());
        }

        private async void Handle_Clicked(object sender, EventArgs e)
        {
            viewModel.IsBusy = true;
            JasenmaksuViewModel jasenmaksu = (sender as Button).CommandParameter as JasenmaksuViewModel;

            // iOS opens the invoice URL in the system browser instead of downloading; other
            // platforms download into "temp" and open a viewer.
            if (Device.RuntimePlatform == "iOS")
            {
                await Browser.OpenAsync(new Uri(WebUtils.FormatUrl(jasenmaksu.Jasenmaksu.LaskutiedostoUrl, false)), BrowserLaunchMode.SystemPreferred);
            }
            else
            {
                // The file name is built from the invoice start date, e.g. 2023-01-01 gives
                // "Lasku_2023-01-01.pdf".
                string vuosi = jasenmaksu.Jasenmaksu.Alkupvm.ToString("yyyy-MM-dd");
                await FileUtility.DownloadAndView(jasenmaksu.Jasenmaksu.LaskutiedostoUrl, "temp", "Lasku_" + vuosi + ".pdf");
            }

            // Not reached if opening or downloading throws, so the page would stay busy.
            viewModel.IsBusy = false;
        }
    }
}
