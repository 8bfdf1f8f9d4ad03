/*
 * Drives the front page: it builds the main menu from settings, keeps that menu's notifications,
 * news headline and survey state current, and loads the advertisement banner. SetMainMenuItems
 * builds Items once through GetMainMenuItems and then reorders it. UpdateMainMenuNotifications
 * writes the unread count into the messages item held in viestitMainMenuItem.
 * KäynnistäAjastetutKyselyt starts a repeating platform timer that fetches surveys, messages and
 * notices as the settings allow, guarded by the TaustaTimerEnabled and TaustaTimerPending flags.
 * LataaUutiset reads an RSS feed once and runs a second timer that rotates shortened headlines
 * into the news menu item, so Items must already be set for headlines to show. The file also holds
 * GenericListItem, a plain row model for lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.Settings;
using KiltaMobiili.WebApi;
using KT.Utils.Mobile;
using KT.Utils.Mobile.Feed.RSS;
using Xamarin.Essentials;
using Xamarin.Forms;
using static KiltaMobiili.Language.LanguageManager;
using TaskStatus = System.Threading.Tasks.TaskStatus;

namespace KiltaMobiili.ViewModels
{
    public class EtusivuViewModel : ViewModelBase
    {
        #region Lisätyt

        /// <summary>
        /// Headlines from the feed, newest first. This is null until a read succeeds; once set,
        /// LataaUutiset reuses it instead of reading the feed again, even if the list is empty.
        /// </summary>
        private IEnumerable<Uutinen> uutiset;
        /// <summary>
        /// Rotation source for SetNewsItem, rebuilt on each LataaUutiset call from at most
        /// NaytettavienUutistenLkm headlines.
        /// </summary>
        private LoopingList<Uutinen> uutisetLoop;
        /// <summary>
        /// newsTimerEnabled tells the headline timer to keep ticking; timerRunning records that a
        /// headline timer is scheduled, so LataaUutiset never starts a second one.
        /// </summary>
        private bool newsTimerEnabled;
        private bool timerRunning;

        /// <summary>
        /// TaustaTimerEnabled asks the background timer to keep ticking; TaustaTimerPending stays
        /// true from the timer's start until its callback sees the first flag cleared and ends the
        /// timer.
        /// </summary>
        public bool TaustaTimerEnabled { get; set; }
        public bool TaustaTimerPending { get; set; }
        /// <summary>
        /// Shared member view model, handed to the member info page and read for the member
        /// identifier in join links.
        /// </summary>
        public TahoViewModel delegatedViewModel;
        protected MainMenuItem viestitMainMenuItem;
        protected KiltaAuthenticationManager authManager;
        /// <summary>
        /// Holds the surveys fetched from the network; OtaSeuraavaKyselyKäsittelyyn reads them by
        /// index.
        /// </summary>
        private readonly SurveyManager surveyManager;

        #endregion

        public EtusivuViewModel(KiltaAuthenticationManager authManager, TahoViewModel tahoViewModel)
        {
            this.authManager = authManager;
            delegatedViewModel = tahoViewModel;
            // Defaults: 10 headlines in rotation, a new headline every 8000 ms, and headlines cut
            // at 42 characters plus an ellipsis.
            NaytettavienUutistenLkm = 10;
            UutistenVaihtonopeus = 8000;
            UutisenMaxPituus = 42;
            MainosTapCommand = new Command(MainosTapped);
            surveyManager = new SurveyManager();
        }

        /// <summary>
        /// Starts background polling at most once; repeated calls do not stack timers.
        /// </summary>
        public void KäynnistäAjastetutKyselyt()
        {
            if (TaustaTimerEnabled) // Timer jo käynnissä, keskeytetään
                return;
            // A timer from an earlier start is still scheduled but its flag was cleared, so
            // setting the flag again lets that timer carry on instead of starting another.
            if (TaustaTimerPending) //Timer on  käynnistetty mutta toiminto on myöhästynyt.
            {
                TaustaTimerEnabled = true;
                return;
            }
            // The callback first runs after one TaustalatuksenPeriodi; returning true schedules it
            // again and returning false ends it.
            Device.StartTimer(this.Asetukset.TaustalatuksenPeriodi, () =>
            {
                // Each tick reads the settings again, so switching a feature off takes effect at
                // the next tick.
                if (TaustaTimerEnabled)
                {
                    if (this.Asetukset.KyselytKaytossa)
                        LataaKyselyt();
                    if (this.Asetukset.ViestitKaytossa)
                        LataaViestit();
                    if (this.Asetukset.HuomiotKaytossa)
                        LataaHuomiot();
                    return true;
                }
                else
                {
                    // Clearing Pending here lets the next KäynnistäAjastetutKyselyt call start a
                    // fresh timer.
                    TaustaTimerPending = false;
                    return false;
                }
            });
            // The flags are set after StartTimer, but the first tick only comes after a full
            // period, so both are set before the callback reads them.
            TaustaTimerPending = true;
            TaustaTimerEnabled = true;
        }

        /// <summary>
        /// Loads new messages through a fresh ViestitViewModel, by date or not depending on
        /// settings, then refreshes the unread count on the messages menu item.
        /// </summary>
        public async void LataaViestit()
        {
            var viestitVm = new ViestitViewModel(authManager);
            if (this.Asetukset.ViestitHaetaanDatetimella)
                await viestitVm.LoadNewMessagesByDate();
            else
                await viestitVm.LoadNewMessages();
            UpdateMainMenuNotifications();
        }

        public void LataaKyselyt() 
        {
            // The flag is static and shared by every SurveyManager user, so no fetch starts while
            // another survey job is in progress.
            if (!SurveyManager.KyselyTyonAlla)
            {
                // OtaSeuraavaKyselyKäsittelyyn is passed in as the callback to run once the fetch
                // has finished.
                surveyManager.HaeKyselytVerkosta(OtaSeuraavaKyselyKäsittelyyn);
            }
        }

        /// <summary>
        /// Shows the first unanswered survey in index order, and keeps a shown survey until
        /// OnkoKyselya is set to false. Example: with survey 0 answered and surveys 1 and 2
        /// unanswered, survey 1 becomes Kysely.
        /// </summary>
        public void OtaSeuraavaKyselyKäsittelyyn()
        {
            if (OnkoKyselya)
                return;
            for (int i = 0; i < surveyManager.Count; i++)
            {
                if (!surveyManager[i].IsAnswered)
                {
                    Kysely = surveyManager[i];
                    OnkoKyselya = true;
                    return;
                }
            }
        }

        public async Task LataaHuomiot()
        {
            // HuomioManager works on the current Items collection. The Items change is raised
            // afterwards even though the reference is unchanged, so bindings read the collection
            // again.
            HuomioManager huomioManager = new HuomioManager(this.Items);
            await huomioManager.HaeHuomiotVerkosta();
            OnPropertyChanged("Items");
        }


        /// <summary>
        /// Main menu rows, null until SetMainMenuItems runs. Assigning through this property raises
        /// a change, while GetMainMenuItems writes the backing field directly.
        /// </summary>
        public TrulyObservableCollection<MainMenuItem> Items
        {
            get { return items; }
            set
            {
                items = value;
                OnPropertyChanged("Items");
            }
        }
        private TrulyObservableCollection<MainMenuItem> items;


        #region Mainos

        public bool MainoksenUrlMaaritelty
        {
            get { return mainoksenUrlMaaritelty; }
            set
            {
                mainoksenUrlMaaritelty = value;
                OnPropertyChanged("MainoksenUrlMaaritelty");
            }
        }
        private bool mainoksenUrlMaaritelty;


        public string MainoksenUrl
        {
            get { return mainoksenUrl; }
            set
            {
                mainoksenUrl = value;
                OnPropertyChanged("MainoksenUrl");
            }
        }
        private string mainoksenUrl;

        public string MainoksenNavigateUrl
        {
            get { return mainoksenNavigateUrl; }
            set
            {
                mainoksenNavigateUrl = value;
                OnPropertyChanged("MainoksenNavigateUrl");
            }
        }
        private string mainoksenNavigateUrl;

        /// <summary>
        /// Does nothing when the banner came without a navigation URL; otherwise the URL is passed
        /// through WebUtils.FormatUrl and opened in the browser.
        /// </summary>
        private void MainosTapped()
        {
            if (!String.IsNullOrWhiteSpace(MainoksenNavigateUrl))
                Browser.OpenAsync(new Uri(WebUtils.FormatUrl(MainoksenNavigateUrl)));
        }

        public Command MainosTapCommand { get; }

        #endregion

        #region Kysely

        /// <summary>
        /// True while Kysely holds a survey to show; OtaSeuraavaKyselyKäsittelyyn does not pick
        /// another survey until this is false.
        /// </summary>
        public bool OnkoKyselya
        {
            get { return onkoKyselya; }
            set
            {
                onkoKyselya = value;
                OnPropertyChanged("OnkoKyselya");
            }
        }
        private bool onkoKyselya;


        public SurveyModel Kysely
        {
            get { return kysely; }
            set
            {
                kysely = value;
                OnPropertyChanged("Kysely");
            }
        }
        private SurveyModel kysely;

        #endregion

        /// <summary>
        /// NaytettavienUutistenLkm is read on each LataaUutiset call, UutistenVaihtonopeus only
        /// when a new headline timer starts, and UutisenMaxPituus on every tick.
        /// </summary>
        public int NaytettavienUutistenLkm { get; set; }
        public int UutistenVaihtonopeus { get; set; }
        public int UutisenMaxPituus { get; set; }


        /// <summary>
        /// Headline timer callback: it writes the next headline, shortened, into the description of
        /// the news menu item. The return value tells Device.StartTimer whether to run again, and
        /// when it is false timerRunning is cleared so LataaUutiset may start a new timer. After
        /// StopTimer, one more headline is written before the timer stops.
        /// </summary>
        private bool SetNewsItem()
        {
            if (Items != null)
            {
                var uutinen = uutisetLoop.GetNextItem().Otsikko;
                // Only one of these identifiers is built, depending on UutisetJaTapahtumatYhdessa;
                // if neither item exists, the timer stops.
                var newsItem = Items.FirstOrDefault(x => x.ItemIdentifier == AppSection.NewsAndEvents.ToString() || x.ItemIdentifier == AppSection.News.ToString());
                if (newsItem != null)
                    newsItem.Kuvaus = ShortenText(uutinen, UutisenMaxPituus);
                else
                    newsTimerEnabled = false;
            }
            else
            {
                newsTimerEnabled = false;
            }
            if (!newsTimerEnabled)
                timerRunning = false;
            return newsTimerEnabled;
        }


        /// <summary>
        /// The check allows up to three characters over maxLength before cutting. With maxLength
        /// 42, a 45-character headline is returned whole, while a 46-character one becomes its
        /// first 42 characters plus "...", 45 in all, so a result never exceeds maxLength + 3.
        /// </summary>
        private string ShortenText(string text, int maxLength)
        {
            if (text.Length - 3 <= maxLength)
            {
                return text;
            }
            return text.Substring(0, maxLength) + "...";
        }


        /// <summary>
        /// The feed is read only on the first call, or on a later call if earlier reads returned
        /// null. Each call rebuilds the rotation from the first NaytettavienUutistenLkm headlines.
        /// </summary>
        public async Task LataaUutiset(string rssUrl)
        {
            if (uutiset == null)
            {
                uutiset = await LueUutisetRSS(rssUrl);
            }
            if (uutiset != null && uutiset.Any())
            {
                uutisetLoop = new LoopingList<Uutinen>(uutiset.Take(NaytettavienUutistenLkm));
                newsTimerEnabled = true;
                // A timer that is already running picks up the new uutisetLoop on its next tick,
                // so repeated calls never add timers.
                if (!timerRunning)
                {
                    timerRunning = true;
                    Device.StartTimer(TimeSpan.FromMilliseconds(UutistenVaihtonopeus), SetNewsItem);
                }
            }
            else
            {
                // With no headlines, a running timer stops at its next tick.
                newsTimerEnabled = false;
            }
        }

        /// <summary>
        /// Returns headlines sorted newest first by publication date. It returns null when there is
        /// no connection or when reading or parsing the feed throws; the exception is swallowed.
        /// </summary>
        private async Task<IEnumerable<Uutinen>> LueUutisetRSS(string url)
        {
            IEnumerable<Uutinen> result = null;
            NetworkHelper helper = new NetworkHelper();
            if (helper.IsConnectionAvailable())
            {
                RSSReader reader = new RSSReader();
                try
                {
                    result = (await reader.ReadFeedAsync(url)).Channel.Items.OrderByDescending(a => a.PubDate).Select(x =>
                        new Uutinen()
                        {
                            Otsikko = x.Title,
                            Pvm = x.PubDate,
                            Linkki = x.Link
                        });
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Only clears the flag; the headline timer ends at its next tick in SetNewsItem.
        /// </summary>
        public void StopTimer()
        {
            newsTimerEnabled = false;
        }

        #region Päävalikko

        /// <summary>
        /// Haetaan url etusivulta näytettävään mainosbanneriin (/mainosbanneri) Jos url on olemassa se asetetaan MainoksenUrl propertyyn
        /// ja MainoksenUrlMaaritelty propertyn arvo true. Jos url on null tai tyhjä, MainoksenUrlMaaritelty propertyn arvo on false.
        /// </summary>
        public async Task LataaMainosUrl()
        {
            var response = await new MainosWebRepository(this.Asetukset.WebApiUrl, authManager.AuthenticationToken).HaeMainosbanneri();
            // On a failed status, or a result without an image URL, only the flag goes false; the
            // previous MainoksenUrl and MainoksenNavigateUrl keep their values.
            if (response.StatusCode == ApiResultStatusCode.Success)
            {
                // An empty navigation URL is still accepted, and MainosTapped then ignores taps.
                if (response.Result is MobiilijasenkorttiMainos && !string.IsNullOrEmpty(response.Result.KuvaUrl))
                {
                    MainoksenUrl = response.Result.KuvaUrl;
                    MainoksenNavigateUrl = response.Result.Url;
                    MainoksenUrlMaaritelty = true;
                }
                else
                {
                    MainoksenUrlMaaritelty = false;
                }
            }
            else
            {
                MainoksenUrlMaaritelty = false;
            }
        }

        /// <summary>
        /// Builds the menu only on the first call; later calls only refresh the unread count.
        /// </summary>
        public void SetMainMenuItems()
        {
            if (Items == null)
            {
                Items = GetMainMenuItems();
                // A configured order both sorts and filters: items whose section is not listed are
                // dropped, and a section listed twice adds its item twice. Example: the order
                // Messages, ContactInfo applied to items for News, Messages and ContactInfo gives
                // Messages, ContactInfo, and News is dropped.
                if (this.Asetukset.EtusivuItemOrder.Any())
                {
                    var list = new TrulyObservableCollection<MainMenuItem>();
                    foreach (var section in this.Asetukset.EtusivuItemOrder)
                    {
                        var it = Items.FirstOrDefault(o => o.ItemIdentifier == section.ToString());
                        if (it != null)
                            list.Add(it);
                    }
                    Items = list;
                }
            }
            UpdateMainMenuNotifications();
        }

        /// <summary>
        /// Virkistää päävalikon viestit itemin lukemattomien viestien määrän
        /// </summary>
        protected virtual void UpdateMainMenuNotifications()
        {
            var labels = LanguageManager.Labels;
            int lkm = AnnaLukemattomienViestienLkm();
            // Example: 1 unread gives "1 " followed by labels.Uusi, 3 gives "3 " followed by
            // labels.Uutta, and 0 gives an empty string, which clears the badge.
            string notification = lkm > 0 ? $"{lkm} {(lkm == 1 ? labels.Uusi : labels.Uutta)}" : string.Empty;
            // The item exists only when messages are enabled and GetMainMenuItems has run;
            // otherwise no count is shown.
            if (viestitMainMenuItem != null)
                viestitMainMenuItem.Notification = notification;
        }



        /// <summary>
        /// Luo valikon päävalikon.
        /// </summary>
        protected virtual TrulyObservableCollection<MainMenuItem> GetMainMenuItems()
        {
            var labels = LanguageManager.Labels;
            var messages = LanguageManager.Messages;

            #region Aloitus

            // Writes the backing field directly, so no Items change is raised here;
            // SetMainMenuItems assigns the result through the property afterwards.
            items = new TrulyObservableCollection<MainMenuItem>();

            #endregion

            #region "Oma jäsenkortti"

            // The order of the adds below is the default menu order, used when no EtusivuItemOrder
            // is set.
            if (!this.Asetukset.JasenTiedotToimintoValikossa)
            {
                items.Add(new MainMenuItem
                {
                    Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuOmatTiedot,
                    Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuOmatTiedot,
                    Kuvake = this.Asetukset.Tekstit.IconEtusivuOmatTiedot,
                    GetNavigationPageFunction = GetJasenPage,
                    ItemIdentifier = AppSection.MembershipInfo.ToString()
                });
            }

            #endregion

            #region "Edut ja alennukset"
            if (this.Asetukset.EdutJaAlennuksetKaytossa)
            {
                // LiitonEdut adds one benefits item. YhdistyksenJaLiitonEdut adds either two
                // separate items or one combined item, depending on
                // YhdistyskohtaisetEdutPaavalikossa. Any other value adds none.
                if (Asetukset.KaytossaOlevatEdut == KaytossaOlevatEdut.LiitonEdut)
                {
                    items.Add(ValtakunnallisetEdutItem());
                }
                else if (Asetukset.KaytossaOlevatEdut == KaytossaOlevatEdut.YhdistyksenJaLiitonEdut)
                {
                    if (Asetukset.YhdistyskohtaisetEdutPaavalikossa)
                    {
                        items.Add(ValtakunnallisetEdutItem());
                        items.Add(YhdistyskohtaisetEdutItem());
                    }
                    else
                    {
                        // This combined item shares the Benefits identifier with
                        // ValtakunnallisetEdutItem, but only one of the two is ever built, so a
                        // Benefits entry in EtusivuItemOrder matches whichever exists.
                        items.Add(new MainMenuItem
                        {
                            Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuKaikkiEdut,
                            Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuKaikkiEdut,
                            Kuvake = this.Asetukset.Tekstit.IconEtusivuKaikkiEdut,
                            GetNavigationPageFunction = this.Asetukset.PageManager.GetBenefitsPageMolemmat,
                            ItemIdentifier = AppSection.Benefits.ToString()
                        });
                    }
                }
            }
            #endregion

            #region "Jäsenmaksut"
            if (this.Asetukset.NaytetaanKayttajanJasenmaksut && this.Asetukset.JasenmaksutPaavalikossa)
            {
                items.Add(new MainMenuItem
                {
                    Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuJasenmaksut,
                    Kuvake = this.Asetukset.Tekstit.IconEtusivuJasenmaksu,
                    Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuJasenmaksut,
                    GetNavigationPageFunction = this.Asetukset.PageManager.GetMembershipFeesPage,
                    ItemIdentifier = AppSection.MembershipFee.ToString()
                });
            }
            #endregion

            #region "Tapahtumat ja uutiset"
            if (this.Asetukset.UutisetJaTapahtumatYhdessa)
            {
                // SetNewsItem finds this item by its NewsAndEvents identifier when it rotates
                // headlines.
                items.Add(new MainMenuItem
                {
                    Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuUutisetJaTapahtumat,
                    VaihtuvaTeksti = this.Asetukset.VaihtuvatUutisotsikotPaavalikossa,
                    Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuUutisetJaTapahtumat,
                    Kuvake = this.Asetukset.Tekstit.IconEtusivuUutisetJaTapahtumat,
                    GetNavigationPageFunction = this.Asetukset.PageManager.GetNewsAndEventsPage,
                    ItemIdentifier = AppSection.NewsAndEvents.ToString()
                });
            }
            else
            {
                if (this.Asetukset.TapahtumatKaytossa)
                {
                    items.Add(TapahtumatItem());
                }
                if (this.Asetukset.UutisetKaytossa)
                {
                    items.Add(new MainMenuItem
                    {
                        Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuUutiset,
                        VaihtuvaTeksti = this.Asetukset.VaihtuvatUutisotsikotPaavalikossa,
                        Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuUutiset,
                        Kuvake = this.Asetukset.Tekstit.IconEtusivuUutiset,
                        GetNavigationPageFunction = this.Asetukset.PageManager.GetNewsPage,
                        ItemIdentifier = AppSection.News.ToString()
                    });
                }
            }
            #endregion

            #region Viestit
            if (this.Asetukset.ViestitKaytossa)
            {
                // Kept in a field so UpdateMainMenuNotifications can write the unread count into
                // it.
                viestitMainMenuItem = new MainMenuItem
                {
                    Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuViestit,
                    Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuViestit,
                    Kuvake = this.Asetukset.Tekstit.IconEtusivuViestit,
                    GetNavigationPageFunction = this.Asetukset.PageManager.GetMessagesPage,
                    ItemIdentifier = AppSection.Messages.ToString()
                };
                items.Add(viestitMainMenuItem);
            }
            #endregion

            #region "Yhteystiedot"

            // The only item added regardless of settings, though SetMainMenuItems can still drop
            // it through EtusivuItemOrder.
            items.Add(new MainMenuItem
            {
                Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivutYhteystiedot,
                Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuYhteystiedot,
                Kuvake = this.Asetukset.Tekstit.IconEtusivuYhteystiedot,
                GetNavigationPageFunction = this.Asetukset.PageManager.GetContactInfoPage,
                ItemIdentifier = AppSection.ContactInfo.ToString()
            });
            #endregion

            #region Materiaalit
            if (this.Asetukset.MateriaalitKaytossa)
            {
                items.Add(new MainMenuItem()
                {
                    Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuMateriaalit,
                    Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuMateriaalit,
                    Kuvake = this.Asetukset.Tekstit.IconEtusivuMateriaalit,
                    GetNavigationPageFunction = this.Asetukset.PageManager.GetMaterialPage,
                    ItemIdentifier = AppSection.Materials.ToString()
                });
            }
            #endregion

            #region Palautelomake
            if (this.Asetukset.PalautelomakeKaytossa)
            {
                items.Add(new MainMenuItem
                {
                    Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuPalautelomake,
                    Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuPalautelomake,
                    Kuvake = this.Asetukset.Tekstit.IconEtusivuPalauteLomake,
                    GetNavigationPageFunction = LuoPalautelomake,
                    ItemIdentifier = AppSection.Feedback.ToString()
                });
            }
            #endregion

            #region Kyselyt
            if (this.Asetukset.KyselyjenTilausKaytossa)
            {
                items.Add(new MainMenuItem()
                {
                    Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivKyselyjenTilaus,
                    Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuKyselyjenTilaus,
                    Kuvake = this.Asetukset.Tekstit.IconEtusivuKyselyjenTilaus,
                    GetNavigationPageFunction = this.Asetukset.PageManager.GetOrderSurveyPage,
                    ItemIdentifier = AppSection.OrderSurvey.ToString()
                });
            }
            #endregion

            #region Suositteleminen
            if (this.Asetukset.SuositteleJasenyyttaKaytossa)
            {
                items.Add(SuositteleJasenyyttaItem());
            }
            #endregion

            #region Uusi jäsen
            if (this.Asetukset.LiitaUusiJasenKaytossa)
            {
                items.Add(LisaaUusiJasenItem());
            }
            #endregion

            #region Sovelluksen jakaminen

            if (this.Asetukset.JaaSovellusKaytossa)
            {
                items.Add(new MainMenuItem
                {
                    Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuJaaSovellus,
                    Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuJaaSovellus,
                    Kuvake = this.Asetukset.Tekstit.IconEtusivuJaaSovellus,
                    Action = () => ShareApp(),
                    ItemIdentifier = AppSection.ShareApp.ToString()
                });
            }

            #endregion

            return items;
        }

        protected virtual MainMenuItem ValtakunnallisetEdutItem()
        {
            return new MainMenuItem
            {
                Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuLiitonEdut,
                Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuLiitonEdut,
                Kuvake = this.Asetukset.Tekstit.IconEtusivuLiitonEdut,
                GetNavigationPageFunction = this.Asetukset.PageManager.GetBenefitsPageValtakunnalliset,
                ItemIdentifier = AppSection.Benefits.ToString()
            };
        }
        protected virtual MainMenuItem YhdistyskohtaisetEdutItem()
        {
            return new MainMenuItem
            {
                Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuYhdistyksenEdut,
                Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuYhdistyksenEdut,
                Kuvake = this.Asetukset.Tekstit.IconEtusivuYhdistyksenEdut,
                GetNavigationPageFunction = this.Asetukset.PageManager.GetBenefitsPage,
                ItemIdentifier = AppSection.AssociationBenefits.ToString()
            };
        }

        protected virtual MainMenuItem TapahtumatItem()
        {
            return new MainMenuItem
            {
                Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuTapahtumat,
                Kuvaus = this.Asetukset.Tekstit.KuvausEtusivuTapahtumat,
                Kuvake = this.Asetukset.Tekstit.IconEtusivuTapahtumat,
                GetNavigationPageFunction = this.Asetukset.PageManager.GetEventsPage,
                ItemIdentifier = AppSection.Events.ToString()
            };
        }

        protected virtual MainMenuItem SuositteleJasenyyttaItem()
        {
            return new MainMenuItem
            {
                Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuSuositteleJasenyytta,
                Kuvake = this.Asetukset.Tekstit.IconEtusivuSuositteleJasenyytta,
                Kuvaus = Asetukset.Tekstit.KuvausEtusivuSuositteleJasenyytta,
                Action = () => ShareSuositteleJasenyytta(),
                ItemIdentifier = AppSection.RecommendMembership.ToString()
            };
        }

        protected virtual MainMenuItem LisaaUusiJasenItem()
        {
            return new MainMenuItem
            {
                Otsikko = this.Asetukset.Tekstit.OtsikkoEtusivuLiitaJasen,
                OtsikkoIcon = $" {Asetukset.Tekstit.IconUlkoinenLinkki}",
                Kuvake = Asetukset.Tekstit.IconEtusivuLiitaJasen,
                Kuvaus = Asetukset.Tekstit.KuvausEtusivuLiitaJasen,
                Action = () => LiitaJasen(this.Asetukset.LiittymislomakeUrlSuosittelja),
                ItemIdentifier = AppSection.AddMember.ToString()
            };
        }

        private Page GetJasenPage()
        {
            // Passes the shared member view model so the member page works on the same instance.
            return this.Asetukset.PageManager.GetMemberInfoPage(delegatedViewModel);
        }

        protected virtual Page LuoPalautelomake()
        {
            PalautelomakeViewModel viewModel = new PalautelomakeViewModel
            {
                Ohjeteksti = LanguageManager.Messages.KirjoitaPalautteesiTekstikenttaan
            };
            return this.Asetukset.PageManager.GetFeedbackPage(viewModel);
        }

 

        protected int AnnaLukemattomienViestienLkm()
        {
            return PersistentSettings.SavedMessages.Count(x => x.Luettu == false);
        }

        public async Task ShareApp()
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = this.Asetukset.AbstractedStoreUrl,
                Text = this.Asetukset.Tekstit.ShareEtusivuJaaSovellusTeksti,
                Title = this.Asetukset.Tekstit.ShareEtusivuJaaSovellusOtsikko
            });
        }

        /// <summary>
        /// Without a url argument the configured join form URL is used; either way
        /// LuoLiittymisLinkki adds the member identifier.
        /// </summary>
        public async Task ShareSuositteleJasenyytta(string url = null)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = LuoLiittymisLinkki(url ?? this.Asetukset.LiittymislomakeUrlSuosittelja),
                Text = this.Asetukset.Tekstit.ShareEtusivuSuositteleJasenyysTeksti,
                Title = this.Asetukset.Tekstit.ShareEtusivuSuositteleJasenyysOtsikko
            });
        }

        protected async Task LiitaJasen(string url)
        {
            await Browser.OpenAsync(new Uri(LuoLiittymisLinkki(url)));
        }

        #endregion

        /// <summary>
        /// Appends the member identifier as a query string beginning with "?", so the given URL
        /// must carry no query of its own. Example: form URL u and identifier 123 give u?jasen=123,
        /// and a null url gives just ?jasen=123.
        /// </summary>
        protected virtual string LuoLiittymisLinkki(string url)
        {
            var jasenTunniste = delegatedViewModel.Jasentunniste;
            
            url += "?jasen=" + jasenTunniste;

            if (this.Asetukset.TarkistusSummaLiittymislomakeUrl)
            {
                var summa = string.Empty;
                url += "&checksum=" + summa;
            }

            return url;
        }
    }

    /// <summary>
    /// Plain data row for generic lists; its properties raise no change notifications.
    /// </summary>
    public class GenericListItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Icon { get; set; }
        public bool ShowImage { get; set; }
        public Style TitleStyle
        {
            set; get;
        }
        public Style DescriptionStyle
        {
            // Descriptions default to the bold basic text style; titles have no default style.
            set; get;
        } = Views.Styles.BoldBasicTextStyle;
        public Color IconColor { get; set; }
        public object Tag { get; set; }
        public string Linktext { get; set; }
        public string LinkUrl { get; set; }
        public bool ShowLink { get; set; }
        /// Saa sisältää varsinaisessa listassa näytettävän itemin id:n
        public string Extra { get; set; }

        /// <summary>
        /// Kun klikkaa taulukkoa niin event triggeroituu
        /// </summary>
        public EventHandler<ItemTappedEventArgs> OnClick { get; set; }
        public GenericListItem ExtraData { get; set; }
    }
}
