/*
 * Runs a news ticker. The RSS feed is read once and cached, its newest items (10 by default) go
 * into a looping list, and two consecutive headlines are shown in Uutinen1 and Uutinen2. A
 * platform timer then calls SetNewsMenuItems every UutistenVaihtonopeus milliseconds (8000 by
 * default), and the callback's return value decides whether the timer continues. Clearing
 * newsTimerEnabled asks the timer to stop at its next tick, and timerRunning keeps repeated loads
 * from starting a second timer.
 */
using KiltaMobiili.AppComponents;
using KT.Utils.Mobile.Feed.RSS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using KiltaMobiili.Views;

namespace KiltaMobiili.ViewModels
{
    public class UutislohkoViewModel : ViewModelBase
    {
        private IEnumerable<BLL.Uutinen> uutiset;

        private LoopingList<BLL.Uutinen> uutisetLoop;
        private bool newsTimerEnabled;
        /// <summary>
        /// True from timer start until a tick returns false. A load while it is true reuses the
        /// running timer.
        /// </summary>
        private bool timerRunning;

        private Page page;

        public UutislohkoViewModel(Page page)
        {
            NaytettavienUutistenLkm = 10;
            UutistenVaihtonopeus = 8000;
            UutisenMaxPituus = 42;
            this.page = page;
        }

        public int NaytettavienUutistenLkm { get; set; }
        public int UutistenVaihtonopeus { get; set; }
        public int UutisenMaxPituus { get; set; }

        private string uutinen1;
        public string Uutinen1
        {
            get => uutinen1;
            set
            {
                uutinen1 = value;
                OnPropertyChanged(nameof(Uutinen1));
            }
        }

        private string uutinen2;
        public string Uutinen2
        {
            get => uutinen2;
            set
            {
                uutinen2 = value;
                OnPropertyChanged(nameof(Uutinen2));
            }
        }

        private string uutinen3;
        public string Uutinen3
        {
            get => uutinen3;
            set
            {
                uutinen3 = value;
                OnPropertyChanged(nameof(Uutinen3));
            }
        }

        /// <summary>
        /// Each call advances the loop by two items. Returning false makes Device.StartTimer stop
        /// repeating, and clearing timerRunning first lets a later load start a fresh timer.
        /// </summary>
        private bool SetNewsMenuItems()
        {
            var u = uutisetLoop.GetNextItem();
            Uutinen1 = u.Otsikko;

            var u2 = uutisetLoop.GetNextItem();
            Uutinen2 = u2.Otsikko;

            if (!newsTimerEnabled)
            {
                timerRunning = false;
            }

            return newsTimerEnabled;
        }

        /// <summary>
        /// Text is cut only when it exceeds the limit by more than 3. With maxLength 42, a
        /// 46-character text gives 46 − 3 = 43 &gt; 42, so the first 42 characters plus "..." come
        /// back, 45 in all. A 45-character text gives 42, which is not greater, so it is returned
        /// whole.
        /// </summary>
        private string ShortenText(string text, int maxLength)
        {
            if ((text.Length - 3) > maxLength)
            {
                return text.Substring(0, maxLength) + "...";
            }
            return text;
        }

        public async Task LataaUutislohkonUutiset(string rssUrl)
        {
            // Only a null cache triggers a fetch, so a failed read is retried on the next call
            // while a successful one is reused.
            if (uutiset == null)
                uutiset = await LueUutisetRSS(rssUrl);

            if (uutiset != null && uutiset.Any())
            {
                // The looping list is rebuilt from the cached sequence on every call, which
                // restarts the rotation.
                uutisetLoop = new LoopingList<BLL.Uutinen>(uutiset.Take(NaytettavienUutistenLkm));

                newsTimerEnabled = true;

                SetNewsMenuItems();

                // If StopTimer is called and the news reloads before the next tick, timerRunning
                // is still true. No second timer starts, and the old one keeps running because
                // newsTimerEnabled is true again.
                if (!timerRunning)
                {
                    timerRunning = true;
                    Device.StartTimer(TimeSpan.FromMilliseconds(UutistenVaihtonopeus), SetNewsMenuItems);
                }
            }
            else
            {
                newsTimerEnabled = false;
            }
        }

        private async Task<IEnumerable<BLL.Uutinen>> LueUutisetRSS(string url)
        {
            // Null comes back both when no connection is available and when reading or parsing the
            // feed throws.
            IEnumerable<BLL.Uutinen> result = null;

            var netHelper = new NetworkHelper();
            if (netHelper.IsConnectionAvailable())
            {
                var reader = new RSSReader();

                RSSFeed feed = null;
                try
                {
                    feed = await reader.ReadFeedAsync(url, false);

                    // The ordering and projection are deferred, so each enumeration of the cached
                    // sequence reruns them and creates new Uutinen objects.
                    result = feed.Channel.Items.OrderByDescending(a => a.PubDate)
                        .Select(x => new BLL.Uutinen { Otsikko = x.Title, Pvm = x.PubDate, Linkki = x.Link });
                }
                catch (Exception)
                {

                }
            }

            return result;
        }

        public void StopTimer()
        {
            // Takes effect at the timer's next tick, which then returns false.
            newsTimerEnabled = false;
        }

        public Command NewsTapCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Pushes the tabbed news page onto the navigation stack of the page given to
                    // the constructor.
                    await page.Navigation.PushAsync(new UutisetTabbed());
                });
            }
        }
    }
}
