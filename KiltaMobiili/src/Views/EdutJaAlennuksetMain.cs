namespace KiltaMobiili.Views
{
    using System.Linq;
    using KiltaMobiili.BasePages;
    using KiltaMobiili.BLL;
    using KiltaMobiili.Language;
    using KiltaMobiili.ViewModels;

    /// <summary>
    /// Tabbed benefit view: one EdutJaAlennuksetContent tab per benefit category of the chosen
    /// kinds (national, association, regional), added on first appearance.
    /// </summary>
    public class EdutJaAlennuksetMain : BaseTabbedPage
    {
        private readonly EdutJaAlennuksetViewModel viewModel = new EdutJaAlennuksetViewModel();
        private readonly bool _liitonEdut;
        private readonly bool _yhdistystenEdut;
        private readonly bool _alueellisetEdut;
        private readonly string _tab;

        /// <param name="tab">Name of the category whose tab opens first; null opens the first tab.</param>
        public EdutJaAlennuksetMain(bool naytaLiitonEdut, bool naytaYhdistystenEdut, bool naytaAlueellisetEdut, string tab = null)
        {
            _liitonEdut = naytaLiitonEdut;
            _yhdistystenEdut = naytaYhdistystenEdut;
            _alueellisetEdut = naytaAlueellisetEdut;
            _tab = tab;
            BindingContext = viewModel;

            if (naytaLiitonEdut && naytaYhdistystenEdut)
                Title = Asetukset.Tekstit.OtsikkoEtusivuKaikkiEdut;
            else if (naytaLiitonEdut)
                Title = Asetukset.Tekstit.OtsikkoEtusivuLiitonEdut;
            else if (naytaYhdistystenEdut)
                Title = Asetukset.Tekstit.OtsikkoEtusivuYhdistyksenEdut;
            else
                Title = LanguageManager.Labels.AlueellisetEdut;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (!ContentCreated)
            {
                ContentCreated = true;
                await viewModel.LoadData(_liitonEdut, _yhdistystenEdut, _alueellisetEdut);

                // With no categories (or a failed load) one empty tab, named as the page, shows the
                // "no data" text.
                var kategoriat = viewModel.Kategoriat?.ToList();
                if (kategoriat == null || !kategoriat.Any())
                    kategoriat = new[] { new JasenetukategoriaViewModel(new Jasenetukategoria { Nimi = Title }) }.ToList();
                foreach (var kategoria in kategoriat)
                    Children.Add(new EdutJaAlennuksetContent(kategoria));

                var valittu = Children.FirstOrDefault(x => _tab != null && x.Title == _tab);
                if (valittu != null)
                    CurrentPage = valittu;
            }
        }
    }
}
