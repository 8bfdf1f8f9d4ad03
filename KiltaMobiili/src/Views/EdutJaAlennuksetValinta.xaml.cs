/*
 * Shows the benefit categories from its view model and, on a tap, opens the matching page: the
 * page manager in the settings supplies the Valtakunnalliset page, and the other two open
 * EdutJaAlennuksetMain with different flags. IsBusy is raised when navigating starts and cleared
 * when the page reappears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels;
using KiltaMobiili.Asetukset;
using KiltaMobiili.CustomControls;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EdutJaAlennuksetValinta : BaseContentPage
    {
        public EdutJaAlennuksetValintaViewModel viewModel { get; set; }

        public EdutJaAlennuksetValinta()
        {
            InitializeComponent();
            viewModel = new EdutJaAlennuksetValintaViewModel();
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Clears the busy flag that CategoryTapped sets, so it is reset when the user
            // navigates back here.
            viewModel.IsBusy = false;
        }

        private async void CategoryTapped(object sender, ItemTappedEventArgs e)
        {
            viewModel.IsBusy = true;

            EtuKategoria kategoria = e.Item as EtuKategoria;

            if (kategoria.Id == EtuKategoriat.Valtakunnalliset)
            {
                await Navigation.PushAsync(AsetuksetBase.HaeAsetukset().PageManager.GetBenefitsPageValtakunnalliset());
            }
            else if (kategoria.Id == EtuKategoriat.Yhdistyskohtaiset)
            {
                // Only the second flag is true here, while the Alueelliset branch passes the third
                // instead.
                await Navigation.PushAsync(new EdutJaAlennuksetMain(false, true, false));
            }
            else if (kategoria.Id == EtuKategoriat.Alueelliset)
            {
                await Navigation.PushAsync(new EdutJaAlennuksetMain(false, false, true));
            }
        }
    }
}
