/*
 * Tabbed page showing the member's information from a TahoViewModel, with its tabs and an edit
 * toolbar button chosen by settings flags. Tabs and the toolbar are set up only if the user is
 * authenticated when the page is constructed.
 */
using KiltaMobiili.Asetukset;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Language;
using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Jasentiedot : BaseTabbedPage
    {
        public TahoViewModel TahoViewModel { get; set; }
        public Jasentiedot(TahoViewModel viewModel)
        {
            TahoViewModel = viewModel;
            // Assigned before InitializeComponent, so the bindings created from XAML already have
            // this context.
            BindingContext = viewModel;
            InitializeComponent();

            if(KiltaAuthenticationManager.UserIsAuthenticated)
                AlustaSivu();
        }

        private void AlustaSivu()
        {
            AsetaValilehdet();
            // The edit button needs both the edit feature and the user's edit right, and it pushes
            // an edit page for the same view model and user data.
            if (Asetukset.JasentietojenMuokkausKaytossa && KiltaAuthenticationManager.UserData.Muokkausoikeus)
                ToolbarItems.Add(new ToolbarItem(LanguageManager.Labels.Muokkaa, Asetukset.Kuvakansio + "edit.png",
                    () => { Navigation.PushAsync(Asetukset.PageManager.GetMemberInfoEditPage(TahoViewModel, KiltaAuthenticationManager.UserData)); }));
        }

        /// <summary>
        /// Tabs appear in the order they are added, with the own-details tab always first; being
        /// virtual, subclasses can supply a different set.
        /// </summary>
        protected virtual void AsetaValilehdet()
        {
            Children.Add(Asetukset.PageManager.GetOmatTiedotPage(TahoViewModel));
            // If both association flags are on, only the card-style tab is added.
            if(Asetukset.YhdistystiedotvalilehtiKaytossa && !Asetukset.YhdistystiedotKortteinaValilehtiKaytossa)
                Children.Add(Asetukset.PageManager.GetYhdistystiedotPage(TahoViewModel));
            if (Asetukset.YhdistystiedotKortteinaValilehtiKaytossa)
                Children.Add(Asetukset.PageManager.GetMembershipCardsPage(TahoViewModel));
            // The fees tab is skipped when fees are shown in the main menu instead.
            if (Asetukset.NaytetaanKayttajanJasenmaksut && !Asetukset.JasenmaksutPaavalikossa)
                Children.Add(Asetukset.PageManager.GetMembershipFeesPage());
            if (Asetukset.NaytetaanKayttajanLuottamustoimet)
                Children.Add(Asetukset.PageManager.GetLuottamustoimetPage());
            if (Asetukset.NaytetaanAnsiomerkit)
                Children.Add(Asetukset.PageManager.GetAnsiomerkitPage());
        }
    }
}
