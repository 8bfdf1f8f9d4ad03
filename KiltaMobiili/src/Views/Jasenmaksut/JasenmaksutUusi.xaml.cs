/*
 * Lists membership fees through a view model and lets each fee's buttons either open its invoice
 * file or start a payment. The view model is created with the authentication manager and loads its
 * data the first time the page appears. Each button carries its fee's JasenmaksuViewModel as
 * CommandParameter, and both handlers raise IsBusy around their awaited work. Any invoice download
 * still pending is cancelled when the page disappears.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels.Jasenmaksut;
using KiltaMobiili.WebApi;
using KT.Utils.Mobile;
using System;
using System.Net;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views.Jasenmaksut
{
    public partial class JasenmaksutUusi
    {
        private readonly JasenmaksutUusiViewModel viewModel;

        public JasenmaksutUusi()
        {
            InitializeComponent();
            viewModel = new JasenmaksutUusiViewModel(KiltaAuthenticationManager);
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            // Data loads only once, so coming back to this page, for example from a payment page,
            // does not reload it.
            if (!viewModel.DataLoaded)
                viewModel.LoadData();
        }


        private async void Handle_Clicked(object sender, EventArgs e)
        {
            viewModel.IsBusy = true;
            if (sender is Button button)
            {
                var jasenmaksuViewModel = button.CommandParameter as JasenmaksuViewModel;
                // On iOS the invoice URL goes to the system launcher; other platforms download it
                // into "temp" as a PDF named after the fee's start date in yyyy-MM-dd form.
                if(Device.RuntimePlatform == Device.iOS)
                {
                    await Launcher.OpenAsync(new Uri(WebUtils.FormatUrl(jasenmaksuViewModel.Jasenmaksu.LaskutiedostoUrl, false)));
                }
                else
                {
                    string paivays = jasenmaksuViewModel.Jasenmaksu.Alkupvm.ToString("yyyy-MM-dd");
                    await FileUtility.DownloadAndView(jasenmaksuViewModel.Jasenmaksu.LaskutiedostoUrl, "temp", $"Lasku_{paivays}.pdf");
                }
            }

            // This is also reached when the sender is not a Button.
            viewModel.IsBusy = false;
        }

        private async void Handle_Maksaminen(object sender, EventArgs e)
        {
            viewModel.IsBusy = true;
            if (sender is Button button)
            {
                var jasenmaksuViewModel = button.CommandParameter as JasenmaksuViewModel;
                ApiResult<string> result = await viewModel.GetPaymentContent(jasenmaksuViewModel.Jasenmaksu.MaksuParams);

                if (result.StatusOk)
                {
                    // Each provider gets the payment content in a different argument: paytrail
                    // second with MaksuParams third, checkout second only, nordeaConnect third
                    // after null. none opens nothing, and any other value throws.
                    switch (this.Asetukset.Maksupalveluntarjoaja)
                    {
                        case PaymentProvider.paytrail:
                            await Navigation.PushAsync(new PaymentWebViewPage(Asetukset.Tekstit.PaytrailPageHeader, result.Result, jasenmaksuViewModel.Jasenmaksu.MaksuParams));
                            break;
                        case PaymentProvider.checkout:
                            await Navigation.PushAsync(new PaymentWebViewPage(Asetukset.Tekstit.CheckoutPageHeader, result.Result));
                            break;
                        case PaymentProvider.nordeaConnect:
                            await Navigation.PushAsync(new PaymentWebViewPage(Asetukset.Tekstit.NordeaConnectPageHeader, null, result.Result));
                            break;
                        case PaymentProvider.none:
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    // On failure the error is chosen by HTTP status code and no page is opened.
                    KiltaNotificator.DisplayError(result.HttpStatusCode);
                }
            }
            viewModel.IsBusy = false;
        }





        protected override void OnDisappearing()
        {
            FileUtility.CancelDownload();
        }
    }
}
