/*
 * Shows a Xamarin.Forms list page whose view model loads entries for the two flags fixed at
 * construction, reloading them each time the page appears, and pushes a detail page for the tapped
 * category.
 */
using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EdutKaikkiListana : BaseContentPage
    {
        public EdutKaikkiListanaViewModel EdutKaikkiListanaViewModel { get; set; }

        private readonly bool _liitonEdut;
        private readonly bool _yhdistystenEdut;

        /// <summary>
        /// The parameterless form passes true for the first flag and false for the second.
        /// </summary>
        public EdutKaikkiListana() : this(true, false) { }
        public EdutKaikkiListana(bool liitonEdut, bool yhdistystenEdut)
        {
            _liitonEdut = liitonEdut;
            _yhdistystenEdut = yhdistystenEdut;

            EdutKaikkiListanaViewModel = new EdutKaikkiListanaViewModel();
            // Assigned before InitializeComponent, so bindings created from the XAML already find
            // this view model.
            BindingContext = EdutKaikkiListanaViewModel;

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Hides the notice through its EiEtuja binding so it does not flash before LoadData
            // runs; setting IsVisible directly would remove the binding.
            EdutKaikkiListanaViewModel.EiEtuja = false;
            base.OnAppearing();

            // Runs on every appearance, including after returning from the detail page.
            EdutKaikkiListanaViewModel.LoadData(_liitonEdut, _yhdistystenEdut, null);
        }

        private void lstKategoriat_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Each list item must be a GenericListItem whose Tag holds a
            // JasenetukategoriaViewModel, or these casts throw InvalidCastException.
            var item = (GenericListItem)e.Item;
            var kat = (JasenetukategoriaViewModel)item.Tag;
            Navigation.PushAsync(new EdutJaAlennuksetContent(kat));
        }
    }
}
