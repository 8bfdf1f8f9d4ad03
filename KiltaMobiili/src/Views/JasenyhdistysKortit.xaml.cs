/*
 * Shows the signed-in user's association memberships as cards. The page binds to itself, so its
 * XAML reads TahoViewModel, KortitViewModel and NaytaYhdistysKuva directly. On the first
 * appearance while authenticated, OnAppearing fetches memberships and roles, and logos when
 * enabled. AsetaYhdistystiedotKortit then turns the memberships and roles into card view models in
 * KortitViewModel.Items.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.CustomControls;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JasenyhdistysKortit : BaseContentPage
    {
        public TahoViewModel TahoViewModel { get; set; }

        public KortitViewModel KortitViewModel { get; set; }

        /// <summary>
        /// True only when the association image setting is non-empty, so an empty string hides the
        /// image.
        /// </summary>
        public bool NaytaYhdistysKuva => !string.IsNullOrEmpty(Asetukset.YhdistysKuva);

        public IEnumerable<Jasenyys> jasenyydet;
        public IEnumerable<Rooli> roolit;
        public IEnumerable<Yhdistyskuva> logot;

        public JasenyhdistysKortit(TahoViewModel viewModel)
        {
            TahoViewModel = viewModel;
            KortitViewModel = new KortitViewModel();
            // Set before InitializeComponent so XAML bindings resolve against this page from the
            // start.
            BindingContext = this;
            InitializeComponent();
            BackgroundColor = KiltaMobiili.Asetukset.Tyyliasetukset.colKorttinakymaTausta;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The ContentCreated guard runs the fetch once per page instance instead of on every
            // return to the page.
            if (KiltaAuthenticationManager.UserIsAuthenticated && !ContentCreated)
            {
                var jasenyysResult = await DataManager.Instance.HaeKayttajanJasenyydet();

                RooliWebRepository rooliWebRepository = new RooliWebRepository(Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken);
                var rooliResult = await rooliWebRepository.GetAll(KiltaAuthenticationManager.UserData.TahoId);

                if (Asetukset.YhdistysLogotRESTKaytossa)
                {
                    YhdistyskuvaWebRepository logotRepository = new YhdistyskuvaWebRepository(Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken);
                    var logotResult = await logotRepository.GetAll(KiltaAuthenticationManager.UserData.TahoId);
                    logot = logotResult.Result;
                }

                // Cards are built only when both the membership and role requests succeed; the
                // logo request plays no part in this check.
                if (jasenyysResult.StatusOk && rooliResult.StatusOk)
                {
                    jasenyydet = jasenyysResult.Result;
                    roolit = rooliResult.Result;
                    AsetaYhdistystiedotKortit();
                }
                // Set even after a failed request, so a later appearance does not retry.
                ContentCreated = true;
            }
        }

        /// <summary>
        /// Expects jasenyydet and roolit to be set. It skips memberships with a null association,
        /// so three memberships with one lacking an association give two cards. Each card gets the
        /// full role list.
        /// </summary>
        public virtual void AsetaYhdistystiedotKortit()
        {
            List<YhdistyskorttiViewModel> jasenyysKortit = new List<YhdistyskorttiViewModel>();
            foreach (Jasenyys jasenyys in jasenyydet)
            {
                var yhdistys = jasenyys.Jasenyhdistys;
                if (yhdistys != null)
                {
                    jasenyysKortit.Add(new YhdistyskorttiViewModel(yhdistys, jasenyys, roolit));
                }
            }
            // Replaces the whole collection instead of changing the existing one.
            KortitViewModel.Items = new ObservableCollection<YhdistyskorttiViewModel>(jasenyysKortit.AsEnumerable<YhdistyskorttiViewModel>());
        }
    }
}
