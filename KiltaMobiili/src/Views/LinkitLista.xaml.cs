/*
 * Sets up a page whose view model gets the base page's authentication manager and is bound as the
 * binding context, then reloads its data each time the page appears.
 */
using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels;
using Xamarin.Forms;

namespace KiltaMobiili.Views
{
    public partial class LinkitLista : BaseContentPage
    {
        private readonly LinkitListaViewModel viewModel;

        public LinkitLista()
        {
            InitializeComponent();
            Title = Asetukset.Tekstit.YhtestiedotLinkitTab;
            viewModel = new LinkitListaViewModel(KiltaAuthenticationManager);
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not once at construction, so returning to the page reloads
            // the list.
            viewModel.LoadData();
        }

        private void listView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
        }

    }
}
