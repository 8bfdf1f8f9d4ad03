/*
 * Shows the events tab. The constructor builds a view model from the authentication manager and
 * makes it the binding context, so the tab icon path resolves through it. Each time the page
 * appears, the view model reloads its data. Choosing an event either opens its web sign-up link or
 * pushes an event info page, depending on a setting.
 */
using System;
using System.Linq;

using KiltaMobiili.AppComponents;
using KiltaMobiili.BasePages;
using KiltaAsetukset = KiltaMobiili.Asetukset.AsetuksetBase;
using KiltaMobiili.BLL;
using KiltaMobiili.ViewModels;

using Xamarin.Forms;

namespace KiltaMobiili.Views
{
    public partial class Tapahtumat : BaseContentPage
    {
        private readonly TapahtumatViewModel _viewModel;

        public Tapahtumat() : base()
        {
            InitializeComponent();

            // Binding context asetetaan vasta sivujen alustuksen jälkeen, että UI olisi jo näkyvissä ja käyttäjä näkisi
            // lataus-animaation
            _viewModel = new TapahtumatViewModel(KiltaAuthenticationManager);
            BindingContext = _viewModel;

            // Dynaaminen tabin kuvakkeen sidonta
            this.SetBinding(IconImageSourceProperty, nameof(Asetukset) + "." + nameof(KiltaAsetukset.TabKuvakeTapahtumat));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning from an event page or the browser reloads the
            // list.
            _viewModel.LoadData();
        }

        private async void listView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Halutaanko navigoida uuteen sivuun
            var item = (GenericListItem)e.CurrentSelection.FirstOrDefault();
            // Clearing SelectedItem below raises this handler again with an empty selection, which
            // this check ignores. Clearing it lets the same event be chosen again. Each item's Tag
            // must hold a Tapahtuma for the cast to succeed.
            if (item != null)
            {
                // Palautetaan valinta nollaksi
                listView.SelectedItem = null;

                // Avataan selain tai siirrytään uuteen sivuun
                var selection = (Tapahtuma)item.Tag;
                if (Asetukset.AvataanTapahtumatSuoraanVerkkosivulle)
                {
                    await UiUtils.OpenUriAsync(selection.WebIlmoLinkki);
                }
                else
                {
                    await Navigation.PushAsync(Asetukset.PageManager.GetEventInfoPage(selection));
                }
            }
        }
    }
}
