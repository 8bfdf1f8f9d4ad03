/*
 * Tabbed counterpart of the content base page: it takes its background from the style's tab color,
 * sets the back-button label, and shares the same back-press guard and activity-indicator toggle.
 * Settings are fetched once and cached, and the authentication manager always comes from the
 * shared instance for the configured URL. Each time the page appears, OnAppearing checks
 * authentication. An authenticated user gets the normal base behavior, and anyone else is sent to
 * the navigation root by DenyAccess.
 */
using System;
using KiltaMobiili.Asetukset;
using Xamarin.Forms;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Views;
using KiltaMobiili.Language;

namespace KiltaMobiili.BasePages
{
    public class BaseTabbedPage : TabbedPage, INavigationActionbarBackButton
    {
        public BaseTabbedPage()
        {
            // This first read of Asetukset fills the _asetukset cache used for the rest of the
            // page's life.
            BackgroundColor = Asetukset.Tyyli.TabTaustavari;
            BackButtonText = LanguageManager.Labels.BackButton;
        }

        private bool backButtonPressed = false;

        /// <summary>
        /// Once a back press pops this page, later presses on this instance are consumed. A press
        /// on the root page pops nothing and leaves the back button working.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (backButtonPressed == false)
            {
                backButtonPressed = Navigation.NavigationStack.Count > 1;
                return base.OnBackButtonPressed();
            }
            else return true;
        }

        AsetuksetBase _asetukset;

        public AsetuksetBase Asetukset
        {
            get
            {
                if (_asetukset == null)
                {
                    _asetukset = AsetuksetBase.HaeAsetukset();
                }
                return _asetukset;
            }
        }

        public KiltaAuthenticationManager KiltaAuthenticationManager
        {
            get
            {
                // There is no injection point here, unlike the content base page.
                return KiltaAuthenticationManager.GetInstance(Asetukset.WebApiUrl);
            }
        }

        NetworkHelper _networkHelper;

        public NetworkHelper NetworkHelper
        {
            get
            {
                return _networkHelper ?? (_networkHelper = new NetworkHelper());
            }
        }

        protected bool ContentCreated { get; set; }

        public string BackButtonText { get; set; }

        /// <summary>
        /// base.OnAppearing runs only for an authenticated user; otherwise the page pops to root
        /// instead.
        /// </summary>
        protected override async void OnAppearing()
        {
            if (CheckAuthentication())
            {
                base.OnAppearing();
            }
            else
            {
                // Awaited so that pop failures are handled inside DenyAccess rather than escaping
                // this async void method.
                await DenyAccess();
            }
        }

        protected virtual void SetActivityIndicatorState(bool running)
        {
            var overlay = this.FindByName<Grid>("activityOverlay");

            var activityIndicator = this.FindByName<ActivityIndicator>("activityIndicator");

            if (activityIndicator != null)
            {
                activityIndicator.IsRunning = running;
                activityIndicator.IsVisible = running;
            }
            if (overlay != null)
            {
                overlay.IsVisible = running;
            }

        }
        protected virtual async Task DenyAccess()
        {
            try
            {
                // Any exception from the pop is swallowed, leaving the page where it is.
                await this.Navigation.PopToRootAsync();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Virtual, so a subclass can change the gate that OnAppearing applies.
        /// </summary>
        protected virtual bool CheckAuthentication()
        {
            return KiltaAuthenticationManager.UserIsAuthenticated;
        }
    }
}
