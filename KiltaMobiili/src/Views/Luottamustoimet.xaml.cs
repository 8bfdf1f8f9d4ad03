/*
 * Page that builds its view model from the base page's settings and authentication manager, binds
 * its title and tab icon to it, and loads its data once.
 */
using KiltaMobiili.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    /// <summary>
    /// Luottamustoimet
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Luottamustoimet : BasePages.BaseContentPage
    {
        private readonly LuottamustoimetViewModel _viewModel;

        /// <summary>
        /// Konstruktori
        /// </summary>
        public Luottamustoimet()
        {
            _viewModel = new LuottamustoimetViewModel(Asetukset, KiltaAuthenticationManager);
            BindingContext = _viewModel;
            this.SetBinding(TitleProperty, "Title");
            // The icon binding goes through the view model's Asetukset property.
            this.SetBinding(IconImageSourceProperty, "Asetukset.TabKuvakeLuottamustoimi");
            InitializeComponent();
            // Runs after InitializeComponent, so an override sees the XAML-built content.
            AsetaExtraContent();
        }

        /// <summary>
        /// Metodi, millä extra contentin saa asetettua.
        /// </summary>
        protected virtual void AsetaExtraContent()
        {
        }

        /// <summary>
        /// Kun näkymä ilmestyy ruudulle
        /// </summary>
        protected override async void OnAppearing()
        {
            // ContentCreated limits the fetch to the first appearance.
            if (!ContentCreated)
            {
                await _viewModel.HaeLuottamustoimet();
                ContentCreated = true;
            }

            // On first appearance this runs only after the fetch finishes.
            base.OnAppearing();
        }
    }
}
