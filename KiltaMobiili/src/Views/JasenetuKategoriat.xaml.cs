using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using KiltaMobiili.CustomControls;
using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;

namespace KiltaMobiili.Views
{
    /// <summary>
    /// JasenetuKategoriat-näkymä. Näytetään jäsenetujen kategoriat listalla ja
    /// klikkaamalla niitä, päästään kategorian tietoihin.
    /// </summary>
    public partial class JasenetuKategoriat : BaseContentPage
    {
        public JasenetukategoriaViewModel JasenetukategoriaViewModel { get; set; }
        bool dataLoaded;
        private bool _liitonEdut;
        private bool _yhdistystenEdut;
        
        /// <summary>
        /// Konstruktori.
        /// </summary>
        /// <param name="liitonEdut">Näytetäänkö liiton edut</param>
        /// <param name="yhdistystenEdut">Näytetäänkö yhdistysten edut</param>
        public JasenetuKategoriat(bool liitonEdut, bool yhdistystenEdut)
        {
            _liitonEdut = liitonEdut;
            _yhdistystenEdut = yhdistystenEdut;
            JasenetukategoriaViewModel = new JasenetukategoriaViewModel(new Jasenetukategoria(), null);
            BindingContext = JasenetukategoriaViewModel;
            InitializeComponent();

            listView.Tapped += lstKategoriat_ItemTapped;
        }

        /// <summary>
        /// Konstruktori, näytetään vain liiton edut.
        /// </summary>
        public JasenetuKategoriat() : this(true, false)
        { }
        
        /// <summary>
        /// onAppearing, piilotetaan tyhjän listan teksti ja ladataan data.
        /// </summary>
        protected override void OnAppearing()
        {
            // The empty-list note is hidden before every load; LoadData only sets it visible again
            // after a successful, empty reply, so on a revisit after data has loaded it stays
            // hidden.
            NoDataRows.IsVisible = false;
            base.OnAppearing();
            LoadData(_liitonEdut, _yhdistystenEdut);
        }

        /// <summary>
        /// Datan lataus
        /// </summary>
        /// <param name="naytaLiitonEdut">Haetaanko liiton edut</param>
        /// <param name="naytaYhdistystenEdut">Haetaanko käyttäjän yhdistysten edut</param>
        public async void LoadData(bool naytaLiitonEdut, bool naytaYhdistystenEdut)
        {
            // The page loads only once per instance; OnAppearing runs again when returning from a
            // category, and this guard keeps the list from being fetched and rebuilt each time.
            if (dataLoaded) { return; }
            ApiResult<IEnumerable<Jasenetukategoria>> result = null;
            JasenetukategoriaWebRepository repo = new JasenetukategoriaWebRepository(Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken, 
                KiltaAuthenticationManager.UserData.TahoId, Asetukset.KielitukiKaytossaJaseneduissa, LanguageManager.SelectedLanguage.Value);
            JasenetukategoriaViewModel.IsBusy = true;
            IEnumerable<int> jasenyhdistysIds = null;
            if (naytaYhdistystenEdut)
            {
                // Membership ids are fetched only when association benefits are wanted; otherwise
                // jasenyhdistysIds stays null and is never passed to the repository.
                jasenyhdistysIds = (await AppComponents.DataManager.Instance.HaeKayttajanJasenyydet()).Result?.Select(x => x.JasenyhdistysId);
            }

            // Both flags true uses the combined query; if both are false no branch runs and result
            // stays null, which the check below treats as a failed reply.
            if (naytaLiitonEdut && naytaYhdistystenEdut)
            {
                result = await repo.HaeJasenetukategoriat(jasenyhdistysIds);                
            }
            else if (naytaLiitonEdut)
            {
               result = await repo.HaeLiitonJasenetukategoriat();
            }
            else if (naytaYhdistystenEdut)
            {
                result = await repo.HaeYhdistystenJasenetukategoriat(jasenyhdistysIds);
            }

            // On a failed reply the list is left as it was and the empty note stays hidden, so an
            // error looks like an empty page without the note.
            if (result != null && result.StatusOk)
            {
                if (result.Result.Any())
                {
                    IEnumerable<JasenetukategoriaViewModel> jasenetuKategoriat = result.Result.Select(x => new JasenetukategoriaViewModel(x, null));
                    List<GenericListItem> data = new List<GenericListItem>();
                    foreach (var jasenetuKategoria in jasenetuKategoriat)
                    {
                        // The view model is stored in Tag so the tap handler can pass it straight
                        // to the benefits page.
                        var newItem = new GenericListItem { Title = jasenetuKategoria.Nimi, Tag = jasenetuKategoria };
                        data.Add(newItem);
                    }
                    listView.ItemsSource = new ObservableCollection<GenericListItem>(data);
                }
                else
                {
                    NoDataRows.IsVisible = true;
                }

            }
            JasenetukategoriaViewModel.IsBusy = false;

            // The flag is set even after a failed or empty reply, so a later appearance does not
            // retry.
            dataLoaded = true;
        }

        /// <summary>
        /// Listan itemiin painettaessa navigoidaan kyseiseen kategoriaan liittyvän datan luokse
        /// </summary>
        private void lstKategoriat_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The cast comes before the null check of e, so the check does not guard the cast.
            GenericListItem item = (GenericListItem)e.Item;
            if (e != null)
            {
                var jasenetuKategoria = (JasenetukategoriaViewModel)item.Tag;
                Navigation.PushAsync(new EdutJaAlennuksetContent(jasenetuKategoria));
            }
        }
    }
}
