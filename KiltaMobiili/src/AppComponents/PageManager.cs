/*
 * Central factory for the app's pages: each method builds a new page instance, so callers get a
 * fresh page on every call. Most methods are virtual, so a derived manager can supply different
 * pages for the same entries while callers keep using this type. Settings are reread on every
 * access of Asetukset, so a change in settings affects the next page built. GoToMessages is the
 * only method here that navigates; the rest only construct pages.
 */
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.ViewModels;
using KiltaMobiili.Views;
using KiltaMobiili.Views.AdvancedLogin;
using System.Linq;
using Xamarin.Forms;

namespace KiltaMobiili.AppComponents
{
    public class PageManager
    {
        /// <summary>
        /// Not cached; each read calls HaeAsetukset again.
        /// </summary>
        public AsetuksetBase Asetukset
        {
            get
            {
                return AsetuksetBase.HaeAsetukset();
            }
        }

        /// <summary>
        /// Does nothing for an unauthenticated user. Only the top page is checked, so a messages
        /// page deeper in the stack does not prevent a new push.
        /// </summary>
        public void GoToMessages()
        {
            if (KiltaAppContext.Current.KiltaAuthenticationManager.UserIsAuthenticated)
            {
                INavigation nav = Application.Current.MainPage.Navigation;

                // Last() throws if the navigation stack is empty.
                if (!(nav.NavigationStack.Last() is Viestit))
                {
                    // The push is not awaited, so the method returns before navigation finishes.
                    nav.PushAsync(GetMessagesPage());
                }
            }
        }

        public virtual Page GetBenefitsPage()
        {
            // With the category-list setting, the category page gets false and true; otherwise the
            // result matches GetBenefitsPageYhdistykset.
            if (Asetukset.JasenetujenKategoriatListaNakymana)
            {
                return new JasenetuKategoriat(false, true);
            }
            else
            {
                return new EdutJaAlennuksetMain(false, true, false);
            }
        }

        public virtual Page GetBenefitsPageValtakunnalliset()
        {
            // Here the category page uses its parameterless constructor, and the other branch
            // passes true, false, false.
            if (Asetukset.JasenetujenKategoriatListaNakymana)
            {
                return new JasenetuKategoriat();
            }
            else
            {
                return new EdutJaAlennuksetMain(true, false, false);
            }
        }

        public virtual Page GetBenefitsPageYhdistykset()
        {
            return new EdutJaAlennuksetMain(false, true, false);
        }
        /// <summary>
        /// Same three flags as the non-list branch of GetBenefitsPageValtakunnalliset, with the tab
        /// passed through to the page.
        /// </summary>
        public virtual Page GetBenefitsPageSpecific(string tab)
        {
            return new EdutJaAlennuksetMain(true, false, false, tab);
        }

        /// <summary>
        /// Sets both of the first two flags, unlike the variants above that set only one.
        /// </summary>
        public virtual Page GetBenefitsPageMolemmat()
        {
            return new EdutJaAlennuksetMain(true, true, false);
        }

        /// <summary>
        /// Not virtual, like GetBenefitsAll, so derived managers cannot replace these two pages.
        /// </summary>
        public Page GetBenefitsPageValinta()
        {
            return new EdutJaAlennuksetValinta();
        }

        public Page GetBenefitsAll()
        {
            return new EdutKaikkiListana();
        }

        public virtual Page GetContactInfoPage()
        {
            return new Yhteystiedot();
        }
        /// <summary>
        /// The caller supplies the view model, so the page shows whatever form state it was given.
        /// </summary>
        public virtual Page GetFeedbackPage(PalautelomakeViewModel viewModel)
        {
            return new Palautelomake(viewModel);
        }
        public virtual Page GetFrontPage()
        {
            return new Etusivu();
        }

        public virtual Page GetCardPage()
        {
            return new Jasenkortti();
        }
        public virtual Page GetLoginPage()
        {
            return new Login();
        }
        public virtual Page GetAdvancedLoginPage()
        {
            return new LoginKirjautuminen();
        }
        /// <summary>
        /// Two overloads build the same page: one from a Kirjautumistiedot object, one from the
        /// authentication manager and network helper directly.
        /// </summary>
        public virtual Page GetAdvancedLoginKirjauduAiemmallaKoodilla(Kirjautumistiedot kirjautumistiedot)
        {
            return new LoginKirjauduAikaisemmallaKoodilla(kirjautumistiedot);
        }
        public virtual Page GetAdvancedLoginKirjauduAiemmallaKoodilla(KiltaAuthenticationManager authManager, NetworkHelper networkHelper)
        {
            return new LoginKirjauduAikaisemmallaKoodilla(authManager, networkHelper);
        }
        /// <summary>
        /// Likewise two overloads: one from a Kirjautumistiedot object, one from the separate
        /// member number, email, phone and authentication manager.
        /// </summary>
        public virtual Page GetAdvancedLoginSyotaKoodi(Kirjautumistiedot kirjautumistiedot)
        {
            return new LoginSyotakoodi(kirjautumistiedot);
        }
        public virtual Page GetAdvancedLoginSyotaKoodi(string jasennumero, string email, string puhelinnumero, KiltaAuthenticationManager authManager)
        {
            return new LoginSyotakoodi(jasennumero, email, puhelinnumero, authManager);
        }
        /// <summary>
        /// The page is built from the server notification data passed in.
        /// </summary>
        public virtual Page GetApplicationBlockedPage(ServerNotificationData data)
        {
            return new ApplicationBlockedPage(data);
        }
        public virtual Page GetMemberInfoEditPage(TahoViewModel viewModel, Taho t=null)
        {
            return new JasentiedotEdit(viewModel);
        }
        public virtual Page GetMemberInfoPage(TahoViewModel viewModel)
        {
            return new Jasentiedot(viewModel);
        }
        public virtual Page GetMessagesPage()
        {
            return new Viestit();
        }
        public virtual Page GetNewsAndEventsPage()
        {
            return new UutisetJaTapahtumat();
        }

        /// <summary>
        /// Overload that passes the given RSS view model to the page's constructor.
        /// </summary>
        public virtual Page GetNewsAndEventsPage(RSSPageViewModel rssViewModel)
        {
            return new UutisetJaTapahtumat(rssViewModel);
        }
        public virtual Page GetEventInfoPage(Tapahtuma tapahtuma)
        {
            return new Tapahtumatiedot(tapahtuma);
        }
        public virtual Page GetEventsPage()
        {
            return new Tapahtumat();
        }
        public virtual Page GetNewsPage()
        {
            return new UutisetTabbed();
        }
        /// <summary>
        /// The membership fee pages come from the Views.Jasenmaksut namespace.
        /// </summary>
        public virtual Page GetMembershipFeesPage()
        {
            return new Views.Jasenmaksut.JasenmaksutUusi();
        }
        public virtual Page GetJasenmaksulaskuriPage()
        {
            return new Views.Jasenmaksut.Jasenmaksulaskuri();
        }
        public virtual Page GetJasenmaksuvapautusPage()
        {
            return new Views.Jasenmaksut.Jasenmaksuvapautukset();
        }
        /// <summary>
        /// This page and the three after it receive the caller's TahoViewModel rather than creating
        /// their own.
        /// </summary>
        public virtual Page GetMembershipCardsPage(TahoViewModel viewModel)
        {
            return new JasenyhdistysKortit(viewModel);
        }
        public virtual Page GetYhdistystiedotPage(TahoViewModel viewModel)
        {
            return new Yhdistystiedot(viewModel);
        }
        public virtual Page GetOmatTiedotPage(TahoViewModel viewModel)
        {
            return new OmatTiedot(viewModel);
        }
        public virtual Page GetLuottamustoimetPage()
        {
            return new Luottamustoimet();
        }
        public virtual Page GetAnsiomerkitPage()
        {
            return new Ansiomerkit();
        }
        public virtual Page GetLinkitPage()
        {
            return new LinkitLista();
        }
        public virtual Page GetUnderConstructionPage()
        {
            return new UnderConstruction();
        }

		/// <summary>
		/// Virtual like the rest, so derived managers can swap this page and the materials page.
		/// </summary>
		public virtual Page GetOrderSurveyPage()
        {
			return new TilaaKyselyTaiViesti();
		}
		
		public virtual Page GetMaterialPage()
		{
			return new Materiaalit();
		}
	}
}
