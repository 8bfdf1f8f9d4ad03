/*
 * Loads one RSS feed into RssCollection for a news page, once per instance. LueRSS checks the
 * connection, reads the feed and maps its items to Uutinen objects, orders them by date,
 * optionally keeps only recent ones, and wraps each in a UutinenViewModel. Any failure sets
 * IsError and a localized Virheviesti instead. IsBusy brackets the load, and DataLoaded stops
 * later calls from reloading.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KT.Utils.Mobile.Feed.RSS;

namespace KiltaMobiili.ViewModels
{
    public class RSSPageViewModel : ViewModelBase
    {
        readonly string _feedUrl;
        readonly bool _ascending;
        /// <summary>
        /// Zero means no age filter; otherwise only items from the last that many months are kept.
        /// </summary>
        readonly int _takeLastMonths;
        private readonly bool _hideDates;
        string virheviesti;
        bool isError;
        ObservableCollection<UutinenViewModel> rssCollection;

        public RSSPageViewModel(string feedUrl, bool ascending, int takeLastMonths, bool hideDates = false)
        {
            _feedUrl = feedUrl;
            _ascending = ascending;
            _takeLastMonths = takeLastMonths;
            _hideDates = hideDates;
        }

        /// <summary>
        /// Virtual, so a subclass can return true; it is false here.
        /// </summary>
        public virtual bool IsBoldedAndLargeFont => false;

        public string Virheviesti
        {
            get
            {
                return virheviesti;
            }

            set
            {
                virheviesti = value;
                OnPropertyChanged(nameof(Virheviesti));
            }
        }

        public bool IsError
        {
            get
            {
                return isError;
            }

            set
            {
                isError = value;
                OnPropertyChanged(nameof(IsError));
            }
        }

        public bool ShowDates { get { return !_hideDates; } }

        public ObservableCollection<UutinenViewModel> RssCollection
        {
            get
            {
                return rssCollection;
            }

            set
            {
                rssCollection = value;
                OnPropertyChanged(nameof(RssCollection));
            }
        }

        public virtual async Task LueRSS()
        {
            if (DataLoaded)
                return;
            IsBusy = true;

            var network = new NetworkHelper();

            if (network.IsConnectionAvailable())
            {
                var reader = new RSSReader();

                try
                {
                    // Any exception from reading, parsing or mapping lands in the catch below and
                    // leaves RssCollection unchanged.
                    var contentFeed = await reader.ReadFeedAsync(_feedUrl);

                    var uutiset = contentFeed.Channel.Items.Select(x => new Uutinen
                    {
                        Otsikko = x.Title,
                        Pvm = x.PubDate,
                        Linkki = x.Link
                    });

                    // Items with equal dates keep their feed order, since OrderBy is stable.
                    uutiset = _ascending ? uutiset.OrderBy(a => a.Pvm) : uutiset.OrderByDescending(a => a.Pvm);

                    if (_takeLastMonths != 0)
                    {
                        // Evaluated lazily when the collection is built in the next step, with
                        // DateTime.Now read for each item; Where keeps the sort order. Example:
                        // with a value of 3, an item dated four months ago is dropped.
                        uutiset = uutiset.Where(x => x.Pvm >= DateTime.Now.AddMonths(-_takeLastMonths));
                    }



                    RssCollection = new ObservableCollection<UutinenViewModel>(uutiset.Select(u => new UutinenViewModel(u)));
                }
                catch (Exception)
                {
                    IsError = true;
                    Virheviesti = LanguageManager.Messages.UutissyotteidenHakuEpaonnistui;
                }
            }
            else
            {
                IsError = true;
                Virheviesti = LanguageManager.Messages.UutissyotteitaEiVoidaNayttaa;
            }
            // Set even after an error, so a later call won't retry the load.
            DataLoaded = true;
            IsBusy = false;
        }
    }
}
