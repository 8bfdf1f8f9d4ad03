/*
 * Shows one provider's member benefits in a list and opens a benefit's link when it is tapped. The
 * constructor keeps the provider and titles the page with its name. On first appearance the page
 * fetches the benefits from the web API, in the selected language if that setting is on, and wraps
 * each one in a view model for the list.
 */
using KiltaMobiili.Asetukset;
using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using KT.Utils.Mobile;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Jasenedut: BaseContentPage
    {
        /// <summary>
        /// Its Id picks which benefits are fetched.
        /// </summary>
        private readonly TahoJasenpalvelukuvaus _palveluntarjoaja;
        public Jasenedut(TahoJasenpalvelukuvaus palveluntarjoaja)
        {
            _palveluntarjoaja = palveluntarjoaja;
            Title = _palveluntarjoaja.TarjoajanNimi;

            InitializeComponent();
            // lstEdut exists only after InitializeComponent, so the tap handler is attached here.
            lstEdut.Tapped += lstEdut_ItemTapped;
            container.BackgroundColor = Tyyliasetukset.colKorttinakymaTausta;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // ContentCreated makes the fetch run once, and later appearances reuse the filled
            // list.
            if (!ContentCreated)
            {

                JasenetuWebRepository repo = new JasenetuWebRepository(this.Asetukset.WebApiUrl,KiltaAuthenticationManager.AuthenticationToken);
                ApiResult<System.Collections.Generic.IEnumerable<Jasenetu>> edut;

                if (this.Asetukset.KielitukiKaytossaJaseneduissa)
                {
                    edut = await repo.GetAll(_palveluntarjoaja.Id, LanguageManager.SelectedLanguage.Value);
                }
                else
                {
                    edut = await repo.GetAll(_palveluntarjoaja.Id);
                }

                // When the status isn't OK, ItemsSource stays unset and the list shows nothing.
                if(edut.StatusOk)
                {
                    lstEdut.ItemsSource = new ObservableCollection<JasenetuViewModel>(edut.Result.Select(x => new JasenetuViewModel(x)));
                }

                ContentCreated = true;
            }
        }

        protected virtual void LisaaElementtiYlaosaan(View v)
        {
            // Index 0 puts the view above every existing child.
            container.Children.Insert(0, v);
        }


        private void lstEdut_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var item = (JasenetuViewModel)e.Item;
            // Items with a null or empty Url ignore the tap.
            if (!String.IsNullOrEmpty(item.Url))
            {
                Browser.OpenAsync(new Uri(item.Url.FormatUrl()));
            }
        }
    }
}
