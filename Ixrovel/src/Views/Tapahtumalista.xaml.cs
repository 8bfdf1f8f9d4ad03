/*
 * Lists events for one organisation type and opens the one tapped. The view model is bound before
 * the XAML loads, SetTapahtumat swaps in the items, and a tap either opens the event's web link or
 * pushes a details page, as a setting chooses.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using KiltaMobiili.BasePages;
using KiltaMobiili.CustomControls;
using KiltaMobiili.ViewModels;
using KiltaMobiili.BLL;
using KiltaMobiili.Views;
using Ixrovel.ViewModels;
using KiltaMobiili.AppComponents;

namespace Ixrovel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Tapahtumalista : BaseContentPage
    {
        private readonly TapahtumatViewModelSeniorit _viewModel;

        public Tapahtumalista(string title, Organisaatiotyyppi tyyppi)
        {
            _viewModel = new TapahtumatViewModelSeniorit(KiltaAuthenticationManager, tyyppi);
            // Binding context is set before InitializeComponent, so bindings declared in the XAML
            // find this view model as soon as they are created.
            BindingContext = _viewModel;
            InitializeComponent();
            Title = title;
            this.SetBinding(IconImageSourceProperty, "Asetukset.TabKuvakeTapahtumat");

            listView.Tapped += lstTapahtumat_ItemTapped;
        }

        public void SetTapahtumat(
            ObservableCollection<GenericListItem> refTapahtumat)
        {
            _viewModel.Tapahtumat = refTapahtumat;
        }

        private async void lstTapahtumat_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Each item's Tag must hold a Tapahtuma, or this cast throws an InvalidCastException.
            var t = (Tapahtuma)((GenericListItem)e.Item).Tag;

            if (Asetukset.AvataanTapahtumatSuoraanVerkkosivulle)
            {
                await UiUtils.OpenUriAsync(t.WebIlmoLinkki);
            }
            else
            {
                await Navigation.PushAsync(Asetukset.PageManager.GetEventInfoPage(t));
            }
        }
    }
}
