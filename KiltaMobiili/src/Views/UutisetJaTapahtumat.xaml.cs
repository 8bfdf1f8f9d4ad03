/*
 * Builds a tabbed page whose tabs are added in order: an events tab (an RSSPage or a Tapahtumat
 * page, chosen by Asetukset), then a news RSSPage if a news feed URL is configured, and later one
 * RSSPage for each member organisation that has an RSS address fetched from the web API. The
 * constructor adds the fixed tabs synchronously, while OnAppearing adds the fetched tabs once,
 * guarded by ContentCreated.
 */
using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views {
	// Learn more about making custom code visible in the Xamarin.Forms previewer
	// by visiting https://aka.ms/xamarinforms-previewer
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UutisetJaTapahtumat : BaseTabbedPage
    {
        private readonly RSSPageViewModel customRssViewModel;

        /// <summary>
        /// Passes a null view model, so the news tab builds its own from the configured feed URL.
        /// </summary>
        public UutisetJaTapahtumat() : this(null)
        {
        }

        public UutisetJaTapahtumat(RSSPageViewModel rssViewModel)
        {
            // Stored before AlustaSivu runs, because AlustaSivu reads it to choose the news tab's
            // source.
            customRssViewModel = rssViewModel;
            InitializeComponent();
            Title = LanguageManager.Labels.UutisetJaTapahtumat;
            AlustaSivu();
        }

        private void AlustaSivu()
        {
            // Käytä oletusarvoisesti paikallisia tapahtumia, ellei konfiguraatio määrittele RSS-syötettä tapahtumille. 
            if (Asetukset.TapahtumatRSSFeedina)
            {
                Children.Add(new RSSPage(
                    Asetukset.TapahtumatRSSFeedUrl,
                    LanguageManager.Labels.Tapahtumat,
                    useCustomDateLabels: false,
                    enableSocialSharing: true));
            }
            else
            {
                Children.Add(new Tapahtumat());
            }

            if (!string.IsNullOrEmpty(Asetukset.UutisetRSSFeedUrl))
            {
                RSSPage uutisetTapahtumatRssPage;
                if (customRssViewModel == null)
                {
                    uutisetTapahtumatRssPage = new RSSPage(Asetukset.UutisetRSSFeedUrl, LanguageManager.Labels.Uutiset);
                }
                else
                {
                    uutisetTapahtumatRssPage = new RSSPage(customRssViewModel, LanguageManager.Labels.Uutiset);
                }

                Children.Add(uutisetTapahtumatRssPage);

                // Avataanko uutiset oletuksena tällä sivulla?
                if (Asetukset.AvaaUutisetOletuksenaUutisetJaTapahtumatSivulla)
                {
                    // Only the news tab can be preselected here; otherwise the selection is left
                    // as the page sets it.
                    SelectedItem = uutisetTapahtumatRssPage;
                }
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The flag makes the fetched tabs get added on the first appearance only, not each
            // time the page reappears.
            if (!ContentCreated)
            {
                if (Asetukset.YhdistystenUutisetKaytossa)
                {
                    await AlustaYhdistystenUutissivut();
                }

                ContentCreated = true;
            }
        }

        /// <summary>
        /// Lisää RSS-sivu yhdistyksiin liittyneiden yhdistysten uutissivuille.
        /// </summary>
        /// <returns>Awaitable.</returns>
        private async Task AlustaYhdistystenUutissivut()
        {
            // Relies on the current authentication token and the logged-in user's TahoId, so a
            // signed-in user is needed.
            var repo = new JasenyysWebRepository(Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken);

            ApiResult<System.Collections.Generic.IEnumerable<Jasenyys>> result = await repo.GetAll(tahoId: KiltaAuthenticationManager.UserData.TahoId);

            // If the result is not OK, no tabs are added and nothing is shown to the user.
            if (result.StatusOk)
            {
                foreach (Taho taho in result.Result.Select(x => x.Jasenyhdistys))
                {
                    // Memberships with no organisation or an empty RSS address are skipped, and
                    // each remaining one adds a tab titled with KokoNimi after the fixed tabs.
                    if (taho != null && !string.IsNullOrEmpty(taho.RSS))
                    {
                        Children.Add(new RSSPage(taho.RSS, taho.KokoNimi));
                    }
                }
            }
        }
    }
}
