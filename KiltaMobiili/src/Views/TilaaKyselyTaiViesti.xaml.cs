/*
 * A page where the user enters a code in KoodiField and submits it through the view model's Tilaa,
 * with the returned status choosing which localized error alert, if any, to show. One view model
 * is created in the constructor and serves as binding context for the page's whole life. Its list
 * is reloaded each time the page appears, delete buttons hand their bound item to PoistaTilaus,
 * and each text change recomputes VoikoTilata.
 */
using System;
using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TilaaKyselyTaiViesti : BaseContentPage
    {
        TilaaKyselyTaiViestiViewModel viewModel;

        public TilaaKyselyTaiViesti()
        {
            InitializeComponent();
            viewModel = new TilaaKyselyTaiViestiViewModel();
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not just the first, so returning to the page reloads the
            // list.
            viewModel.LataaTilaukset();
        }

        async void Handle_Clicked(object sender, EventArgs e)
        {
            var result = await viewModel.Tilaa(KoodiField.Text);
            if (result == ApiResultStatusCode.Ok)
            {
                // The field is cleared only on success; on any error the typed code stays for
                // correction.
                KoodiField.Text = "";
            }
            else if (result == ApiResultStatusCode.TilauksenKoodiaEiLöydy)
            {
                await this.DisplayAlert(Language.LanguageManager.Labels.Virhe, Language.LanguageManager.Labels.TilauksenKoodiaEiLöydy, Language.LanguageManager.Labels.Ok);
            }
            else if (result == ApiResultStatusCode.JoTilattuTilausKoodi)
            {
                await this.DisplayAlert(Language.LanguageManager.Labels.Virhe, Language.LanguageManager.Labels.TilausJoTehty, Language.LanguageManager.Labels.Ok);
            }
            else if (result == ApiResultStatusCode.TilauksenVoimassaolonViimePäivämäärää)
            {
                await this.DisplayAlert(Language.LanguageManager.Labels.Virhe, Language.LanguageManager.Labels.TilausVanhentunut, Language.LanguageManager.Labels.Ok);
            }
            else
            {
                // Any status not matched above falls through to this generic failure message.
                await this.DisplayAlert(Language.LanguageManager.Labels.Virhe, Language.LanguageManager.Labels.TilausEpäonnistui, Language.LanguageManager.Labels.Ok);
            }
        }

        async void Handle_Delete_Clicked(object sender, EventArgs e)
        {
            var button = (Button)sender;
            if (button != null)
            {
                // The as cast yields null when CommandParameter isn't a Tilauskoodi, and that null
                // is still passed on.
                var item = button.CommandParameter as Tilauskoodi;
                var successful = await viewModel.PoistaTilaus(item);
                if (!successful)
                {
                    await this.DisplayAlert(Language.LanguageManager.Labels.Virhe, Language.LanguageManager.Labels.TilauksenPoistaminenEpäonnistui, Language.LanguageManager.Labels.Ok);
                }
            }
        }

        void Handle_TextChanged(object sender, TextChangedEventArgs e)
        {
            // For example, "  " gives false and "A1" gives true.
            viewModel.VoikoTilata = !string.IsNullOrWhiteSpace(e.NewTextValue);
        }
    }
}
