/*
 * A Xamarin.Forms page that takes a salary figure and a date range, checks them, and asks its view
 * model to compute a membership fee, showing a localized error label when a check or the
 * calculation fails. The view model is built in the constructor, set as BindingContext, and loads
 * its data on appearing while DataLoaded is false. Tapping a payment detail copies that view model
 * value to the clipboard through a platform service. The pay action fetches payment content for
 * the configured provider and opens a PaymentWebViewPage. Editing the salary or either date clears
 * the computed payment details.
 */
using System;
using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels.Jasenmaksut;
using KiltaMobiili.AppComponents.Validation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using KiltaMobiili.Language;
using KiltaMobiili.AppComponents;
using System.Net;
using KiltaMobiili.Views;

namespace KiltaMobiili.Views.Jasenmaksut
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Jasenmaksulaskuri : BaseContentPage
    {
        private readonly JasenmaksulaskuriViewModel _viewModel;
        /// <summary>
        /// Holds the field validators registered in LuoValidaattorit; btnLaske_Clicked runs them
        /// all through Validate.
        /// </summary>
        private readonly ValidationManager _validationManager = new ValidationManager();

        public Jasenmaksulaskuri()
        {
            _viewModel = new JasenmaksulaskuriViewModel(this.KiltaAuthenticationManager, NetworkHelper.IsConnectionAvailable());
            BindingContext = _viewModel;
            InitializeComponent();
            // txtPalkkatieto is created by InitializeComponent, so the validators must be built
            // after it or they would receive a null entry.
            AlustaSivu();
        }

        private void AlustaSivu()
        {
            LuoValidaattorit();
        }

        private void LuoValidaattorit()
        {
            _validationManager.AddFieldValidator(
                ValidatorBuilder.GetRequiredEntryValidator(
                    txtPalkkatieto,
                    LanguageManager.Messages.Palkkatieto,
                    true));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Returning to the page does not reload once the view model reports its data as
            // loaded.
            if(!_viewModel.DataLoaded)
            {
                _viewModel.LoadData();
            }
        }

        /// <summary>
        /// The checks run in order and the first failure shows its message and stops. For example,
        /// 2023-12-01 to 2024-01-31 fails the same-year check, while 2024-05-01 to 2024-03-01
        /// passes it and fails the start-after-end check.
        /// </summary>
        private async void btnLaske_Clicked(object sender, EventArgs e)
        {
            if (!_validationManager.Validate())
            {
                lblVirheHaussa.IsVisible = true;
                lblVirheHaussa.Text = LanguageManager.Messages.VirheAnnaPalkkatieto;
                return;
            }

            if (dtpAlkupvm.Date.Year != dtpLoppupvm.Date.Year)
            {
                lblVirheHaussa.IsVisible = true;
                lblVirheHaussa.Text = LanguageManager.Messages.VirheAikavaliSamanaVuonna;
                return;
            }
            if (dtpAlkupvm.Date > dtpLoppupvm.Date)
            {
                lblVirheHaussa.IsVisible = true;
                lblVirheHaussa.Text = LanguageManager.Messages.VirheAlkuJaLoppuPvmArvoissa;
                return;
            }

            var result = await _viewModel.CalculateMembershipFee(txtPalkkatieto.Text, dtpAlkupvm.Date, dtpLoppupvm.Date);

            // A false result is reported as a missing price list for the end date's year, which is
            // formatted into the message.
            if (!result)
            {
                lblVirheHaussa.IsVisible = true;
                lblVirheHaussa.Text = string.Format(LanguageManager.Messages.VirheEiHinnastoa, dtpLoppupvm.Date.Year.ToString());
                return;
            }

            // The error label is hidden only after a successful calculation.
            lblVirheHaussa.IsVisible = false;
        }


        /// <summary>
        /// Each copy handler copies one view model value and confirms it with an untitled alert.
        /// </summary>
        public async void MaksuviiteTapped(object sender, EventArgs ea)
        {
            DependencyService.Get<IClipboardService>().CopyToClipboard(_viewModel.Maksuviite);
            await DisplayAlert("", LanguageManager.Messages.KopioituLeikepoydalle, LanguageManager.Labels.Ok);
        }

        public async void VirtuaaliviivakoodiTapped(object sender, EventArgs ea)
        {
            DependencyService.Get<IClipboardService>().CopyToClipboard(_viewModel.Virtuaaliviivakoodi);
            await DisplayAlert("", LanguageManager.Messages.KopioituLeikepoydalle, LanguageManager.Labels.Ok);
        }

        public async void TilinumeroTapped(object sender, EventArgs ea)
        {
            DependencyService.Get<IClipboardService>().CopyToClipboard(_viewModel.Tilinumero);
            await DisplayAlert("", LanguageManager.Messages.KopioituLeikepoydalle, LanguageManager.Labels.Ok);
        }

        public async void SummaTapped(object sender, EventArgs ea)
        {
            DependencyService.Get<IClipboardService>().CopyToClipboard(_viewModel.Jasenmaksu);
            await DisplayAlert("", LanguageManager.Messages.KopioituLeikepoydalle, LanguageManager.Labels.Ok);
        }

        public async void MaksaTapped(object sender, EventArgs ea)
        {
            // The busy flag covers the provider request and is cleared after whichever branch
            // runs, including when no provider matches.
            _viewModel.IsBusy = true;

            if (Asetukset.Maksupalveluntarjoaja == PaymentProvider.paytrail)
            {
                var result = await _viewModel.GetPaymentContentForPaytrail();

                if (result.StatusOk)
                {
                    // When the result holds an "href" entry, that address is opened directly.
                    // Otherwise, the page gets the fixed Paytrail address together with the whole
                    // result.
                    if (result.Result.TryGetValue("href", out var uri))
                        await Navigation.PushAsync(new PaymentWebViewPage(Asetukset.Tekstit.PaytrailPageHeader, uri));
                    else
                        await Navigation.PushAsync(new PaymentWebViewPage(Asetukset.Tekstit.PaytrailPageHeader, "https://payment.paytrail.com/e2", result.Result));
                }
                else
                    KiltaNotificator.DisplayError(result.HttpStatusCode);
            }
            else if (Asetukset.Maksupalveluntarjoaja == PaymentProvider.checkout)
            {
                var result = await _viewModel.GetPaymentContentForCheckout();

                if (result.StatusOk)
                {
                    await Navigation.PushAsync(new PaymentWebViewPage(Asetukset.Tekstit.CheckoutPageHeader, result.Result));
                }
                else
                    KiltaNotificator.DisplayError(result.HttpStatusCode);
            }
            else if (Asetukset.Maksupalveluntarjoaja == PaymentProvider.nordeaConnect)
            {
                var result = await _viewModel.GetPaymentContentForNordeaConnect();

                if (result.StatusOk)
                {
                    // Nordea Connect passes no address, only the returned content. In every
                    // branch, a failed request shows an error for its HTTP status code instead of
                    // navigating.
                    await Navigation.PushAsync(new PaymentWebViewPage(Asetukset.Tekstit.NordeaConnectPageHeader, null, result.Result));
                }
                else
                    KiltaNotificator.DisplayError(result.HttpStatusCode);
            }

            _viewModel.IsBusy = false;
        }

        private void txtPalkkatieto_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Clears the earlier payment details so the fee shown always matches the current
            // input.
            _viewModel.TyhjennaMaksutiedot();
        }

        private void dtpDateSelected(object sender, DateChangedEventArgs e)
        {
            _viewModel.TyhjennaMaksutiedot();
        }
    }
}
