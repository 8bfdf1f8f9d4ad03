/*
 * A Xamarin.Forms page where the signed-in user records a membership-fee exemption with a chosen
 * reason and date range, stamped with the TahoId from the user's data. The constructor builds and
 * binds the view model and captures that TahoId before the XAML loads. Data loads on appearance
 * only while the view model reports it isn't loaded yet. The accept handler validates the input,
 * builds a new exemption, passes it to the view model to save, and shows the result in the same
 * label used for errors.
 */
using System;
using KiltaMobiili.BasePages;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels.Jasenmaksut;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views.Jasenmaksut
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Jasenmaksuvapautukset : BaseContentPage
    {
        private readonly JasenmaksuvapautuksetViewModel _viewModel;
        private readonly int _tahoId;

        public Jasenmaksuvapautukset()
        {
            // Connectivity is read once, here, and passed as a plain value.
            _viewModel = new JasenmaksuvapautuksetViewModel(KiltaAuthenticationManager, NetworkHelper.IsConnectionAvailable());
            BindingContext = _viewModel;
            _tahoId = KiltaAuthenticationManager.UserData.TahoId;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs every time the page is shown, so this flag stops a reload on each
            // return.
            if (!_viewModel.DataLoaded)
            {
                _viewModel.LoadData();
            }
        }

        private async void btnHyvaksy_Clicked(object sender, EventArgs e)
        {
            var syy = JasenmaksuvapautuksenSyyt.SelectedItem;
            // Only dates are compared, so equal start and end dates pass as a one-day range.
            if (Alkupvm.Date > Loppupvm.Date)
            {
                lblVirhe.IsVisible = true;
                lblVirhe.TextColor = Color.Red;
                lblVirhe.Text = LanguageManager.Labels.VirheVapautuksenAlkuJaLoppuPvmArvoissa;
                return;
            }

            // The date check comes first, so when both inputs are wrong only the date message
            // appears.
            if (syy == null)
            {
                lblVirhe.IsVisible = true;
                lblVirhe.TextColor = Color.Red;
                lblVirhe.Text = LanguageManager.Labels.VapautuksenSyytaEiOleValittu;
                return;
            }

            lblVirhe.Text = string.Empty;
            lblVirhe.IsVisible = false;

            var jasenmaksuvapautus = new BLL.Jasenmaksuvapautus
            {
                Id = 0,
                SyyId = (syy as BLL.JasenmaksuvapautuksenSyy).Id,
                TahoId = _tahoId,
                Alkupvm = Alkupvm.Date,
                Loppupvm = Loppupvm.Date,
                Luotu = DateTime.Now,
                Luoja = KiltaAuthenticationManager.UserData.KokoNimi
            };

            // SaveJasenmaksuvapautus takes no argument, so the exemption must be placed on this
            // property before the call.
            _viewModel.Jasenmaksuvapautus = jasenmaksuvapautus;

            if (await _viewModel.SaveJasenmaksuvapautus())
            {
                // Success reuses the error label, switched to black text.
                lblVirhe.TextColor = Color.Black;
                lblVirhe.Text = LanguageManager.Labels.TiedotTallennettu;
                lblVirhe.IsVisible = true;
            }
            else
            {
                lblVirhe.TextColor = Color.Red;
                lblVirhe.Text = LanguageManager.Messages.TietojenTallennusEpaonnistui;
                lblVirhe.IsVisible = true;
            }
        }
    }
}
