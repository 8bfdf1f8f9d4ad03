/*
 * Builds a tabbed news page from RSS feeds. The constructor sets the title and adds a general news
 * tab when a feed URL is configured. On first appearance, the page fetches the user's memberships
 * with the stored token and appends one tab for each association that has a feed, after the
 * general tab.
 */
namespace KiltaMobiili.Views
{
    using KiltaMobiili.BasePages;
    using KiltaMobiili.BLL;
    using KiltaMobiili.Language;
    using KiltaMobiili.WebApi;
    using System.Linq;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    public class UutisetTabbed : BaseTabbedPage
    {
        public UutisetTabbed()
        {
            this.Title = LanguageManager.Labels.Uutiset;
            this.AlustaSivu();
        }

        private void AlustaSivu()
        {
            // A null or empty URL adds no general tab, so the page can have no tabs until
            // association tabs arrive.
            if (!string.IsNullOrEmpty(this.Asetukset.UutisetRSSFeedUrl))
            {
                var yleisetUutiset = new RSSPage(this.Asetukset.UutisetRSSFeedUrl, LanguageManager.Labels.Uutiset);

                this.Children.Add(yleisetUutiset);
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // ContentCreated keeps association tabs from being added again each time the page
            // reappears; it is set before the fetch, so a reappearance during it fetches no
            // second time.
            if (!ContentCreated)
            {
                ContentCreated = true;

                await AlustaYhdistystenUutissivut();
            }
        }

        private async Task AlustaYhdistystenUutissivut()
        {
            var apiResult = await new JasenyysWebRepository(this.Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken).GetAll(KiltaAuthenticationManager.UserData.TahoId, null, null);

            // A failed call adds nothing, and because ContentCreated is already set, reappearing
            // does not retry.
            if (apiResult.StatusOk)
            {
                foreach (var yhdistys in apiResult.Result.Select(x => x.Jasenyhdistys))
                {
                    // Associations without a feed get no tab; each tab is titled with the
                    // association's full name.
                    if (!string.IsNullOrEmpty(yhdistys.RSS))
                    {
                        this.Children.Add(new RSSPage(yhdistys.RSS, yhdistys.KokoNimi));
                    }
                }
            }
        }
    }
}
