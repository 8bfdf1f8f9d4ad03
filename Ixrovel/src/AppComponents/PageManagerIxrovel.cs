/*
 * Supplies this app's own pages by overriding PageManager's page factory methods, so code holding
 * a PageManager gets these pages instead of the base ones. Each method builds a new page on every
 * call and passes any view model or login details straight to the page's constructor. The class
 * keeps no state between calls.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.ViewModels;
using KiltaMobiili.Views;
using Ixrovel.Views;
using Ixrovel.Views.AdvancedLogin;
using Xamarin.Forms;

namespace Ixrovel.AppComponents
{
    public class PageManagerIxrovel : PageManager
    {
        /// <summary>
        /// Adds nothing to the base construction; pages are created only when a Get method is
        /// called.
        /// </summary>
        public PageManagerIxrovel()
        {
        }

        public override Page GetMemberInfoPage(TahoViewModel viewModel)
        {
            return new Jasentiedot(viewModel);
        }

        public override Page GetContactInfoPage()
        {
            return new YhteystiedotIxrovel();
        }

        public override Page GetFrontPage()
        {
            return new EtusivuIxrovel();
        }

        public override Page GetAdvancedLoginPage()
        {
            return new LoginKirjautuminenIxrovel();
        }

        /// <summary>
        /// Not an override, so these two login steps are reachable only through a
        /// PageManagerIxrovel reference and not through the base PageManager.
        /// </summary>
        public Page GetAdvancedLoginKirjauduAiemmallaKoodilla(Kirjautumistiedot kirjautumistiedot)
        {
            return new LoginKirjauduAikaisemmallaKoodillaIxrovel(kirjautumistiedot);
        }

        /// <summary>
        /// Like the previous step, this builds a new page around the given login details, so both
        /// steps work from whatever one object the caller passes.
        /// </summary>
        public Page GetAdvancedLoginSyotaKoodi(Kirjautumistiedot kirjautumistiedot)
        {
            return new LoginSyotakoodiIxrovel(kirjautumistiedot);
        }

        public override Page GetOmatTiedotPage(TahoViewModel viewModel)
        {
            return new OmatTiedotIxrovel(viewModel);
        }

        public override Page GetYhdistystiedotPage(TahoViewModel viewModel)
        {
            return new YhdistystiedotIxrovel(viewModel);
        }

        public override Page GetLuottamustoimetPage()
        {
            return new LuottamustoimetIxrovel();
        }

        public override Page GetNewsPage()
        {
            return new UutisetSinglePage();
        }

        public override Page GetEventsPage()
        {
            return new TapahtumatIxrovel();
        }
    }
}
