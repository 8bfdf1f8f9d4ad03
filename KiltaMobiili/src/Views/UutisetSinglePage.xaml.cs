using System;
using System.Linq;
using System.Threading.Tasks;
using KT.Utils.Mobile.Feed.RSS;
using KiltaMobiili.Language;
using KiltaMobiili.BasePages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using KiltaMobiili.CustomControls;
using System.Collections.ObjectModel;
using System.Net;
using System.Net.Security;


namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UutisetSinglePage : BaseContentPage
    {
        private ObservableCollection<ViewModels.NewsFeed> feeds;

        public UutisetSinglePage()
        {
            InitializeComponent();
            Title = LanguageManager.Labels.Uutiset;
            feeds = new ObservableCollection<ViewModels.NewsFeed>();
            SetFeeds(feeds);
        }

        /// <summary>
        /// Näytetäänkö uutisen tietolähde
        /// </summary>
        protected virtual bool ShowFeedSource { get { return false; }  }

        protected virtual void SetFeeds(ObservableCollection<ViewModels.NewsFeed> feeds)
        {
            feeds.Add(new ViewModels.NewsFeed(Asetukset.UutisetRSSFeedUrl, 0));
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            if (ContentCreated == false)
            {
                SetActivityIndicatorState(true);
                await LueRSS();
                ContentCreated = true;
            }
            SetActivityIndicatorState(false);
        }

        private async Task LueRSS()
        {
            await LueRSSFeedit(lstUutiset, lblVirheviesti);
        }

        private async Task LueRSSFeedit(StackLayoutList stackLayoutList, Label errorLabel)
        {
            ObservableCollection<BLL.Uutinen> kaikkiUutiset = new ObservableCollection<BLL.Uutinen>();

            bool verkkoyhteys = NetworkHelper.IsConnectionAvailable();
            errorLabel.IsVisible = !verkkoyhteys;

            bool onkoYhtäänOnnistunuttaHakua = false;
            bool error = false;

            if (verkkoyhteys)
            {
                RSSReader reader = new RSSReader();
                RemoteCertificateValidationCallback orig = ServicePointManager.ServerCertificateValidationCallback;

                foreach (var f in feeds)
                {
                    try
                    {
                        orig = ServicePointManager.ServerCertificateValidationCallback;

                        ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(
                            (senderX, certificate, chain, sslPolicyErrors) => {
                                string[] overrideServerNames = { "alretor", "ixrovel" };
                                var serverName = certificate.Subject.ToLower();
                                if (overrideServerNames.Any(overrideName => serverName.Contains(overrideName)))
                                {
                                    return true;
                                }
                                return sslPolicyErrors == SslPolicyErrors.None;
                            });

                        var feed = await reader.ReadFeedAsync(f.Url, false);


                        ServicePointManager.ServerCertificateValidationCallback = orig;

                        int i = f.LimitTo;
                        foreach (var item in feed.Channel.Items)
                        {
                            BLL.Uutinen uutinen = new BLL.Uutinen(item, feed.Channel.Title);
                            if (uutinen.Pvm?.AddMonths(3).CompareTo(DateTime.Now) > 0)
                            {
                                kaikkiUutiset.Add(uutinen);
                            }
#if DEBUG
                            else
                            {
                                if (uutinen.Pvm.HasValue == false)
                                {
                                    System.Diagnostics.Debug.WriteLine("RSS: " + uutinen.Otsikko.ToString() + " - Uutisella ei ole ollenkaan päivämäärää.");
                                }
                                else if(uutinen.Pvm.Value.AddMonths(3).CompareTo(DateTime.Now) <= 0)
                                {
                                    System.Diagnostics.Debug.WriteLine("RSS: " + uutinen.Otsikko.ToString() + " on liian vanha.");
                                }
                            }
#endif
                            i--;
                            if (i == 0)
                            {
                                break;
                            }
                        }
                        onkoYhtäänOnnistunuttaHakua = true;
                    }
                    catch (Exception ex)
                    {
                        ServicePointManager.ServerCertificateValidationCallback = orig;
                        System.Diagnostics.Debug.WriteLine("RSS: " + "Uutisten haussa virhe");
                        System.Diagnostics.Debug.WriteLine("RSS: " + ex.ToString());
                        error = true;
                    }
                }
                if (error && onkoYhtäänOnnistunuttaHakua == false)
                {
                    errorLabel.IsVisible = true;
                    errorLabel.Text = LanguageManager.Messages.UutissyotteidenHakuEpaonnistui;
                }
                else
                {
                    stackLayoutList.ItemsSource = new ObservableCollection<ViewModels.UutinenViewModel>(kaikkiUutiset.OrderByDescending(a => a.Pvm).Select(u => new ViewModels.UutinenViewModel(u) { ShowSource = ShowFeedSource }));
                }
            }
        }
    }
}
