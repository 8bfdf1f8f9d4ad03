/*
 * Base page that, when built, can log an analytics event named after the page and applies colors
 * and the back-button label from the style settings. The background is set on the page itself,
 * while the bar colors go onto the app's main NavigationPage. An authentication manager can be
 * injected; otherwise the shared instance for the configured web API URL is used. The network
 * helper is created on first use. Subclasses use the activity-indicator toggle, DenyAccess and
 * CheckAuthentication as shared helpers.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.CustomControls;
using KiltaMobiili.Language;
using KiltaMobiili.Views;
using Microsoft.AppCenter.Analytics;
using System.Linq;
using Xamarin.Forms;

namespace KiltaMobiili.BasePages
{
    public class BaseContentPage : ContentPage, INavigationActionbarBackButton
    {
        /// <summary>
        /// Chains with a null name, so the analytics event falls back to the concrete subclass's
        /// runtime type name.
        /// </summary>
        public BaseContentPage() : this(null)
        {
        }

        public BaseContentPage(string pageName = null)
        {
            if (Asetukset.AppCenterAnalyticsKaytossa)
            {
                // Reading Asetukset here calls HaeAsetukset, because that property does not cache
                // its result.
                Analytics.TrackEvent(pageName ?? this.GetType().Name);
            }

            BackgroundColor = Asetukset.Tyyli.Taustavari;
            if (Asetukset.Tyyli.YlapalkinTaustavari.HasValue)
            {
                // The bar colors are set only when MainPage is a NavigationPage; otherwise they
                // are skipped. Because they go onto the shared main navigation page, they affect
                // every page shown in it, not only this one.
                var navPage = Application.Current.MainPage as NavigationPage;
                if (navPage != null)
                    navPage.BarBackgroundColor = Asetukset.Tyyli.YlapalkinTaustavari.Value;
            }
            if (Asetukset.Tyyli.YlapalkinTekstivari.HasValue)
            {
                var navPage = Application.Current.MainPage as NavigationPage;
                if (navPage != null)
                    navPage.BarTextColor = Asetukset.Tyyli.YlapalkinTekstivari.Value;
            }
            BackButtonText = LanguageManager.Labels.BackButton;
        }

        /// <summary>
        /// Expression-bodied, so every read calls HaeAsetukset again; BaseTabbedPage keeps its
        /// result in a field instead.
        /// </summary>
        public AsetuksetBase Asetukset => AsetuksetBase.HaeAsetukset();

        KiltaAuthenticationManager _authenticationManager;

        NetworkHelper _networkHelper;

        public void SetAuthenticationManager(KiltaAuthenticationManager manager)
        {
            _authenticationManager = manager;
        }

        public KiltaAuthenticationManager KiltaAuthenticationManager
        {
            get
            {
                // An injected manager takes precedence. The fallback is not stored, so each read
                // without one calls GetInstance again.
                return _authenticationManager ?? KiltaAuthenticationManager.GetInstance(Asetukset.WebApiUrl);
            }
        }

        public NetworkHelper NetworkHelper
        {
            get
            {
                // Created on the first read and reused by this page afterwards.
                return _networkHelper ?? (_networkHelper = new NetworkHelper());
            }
        }

        protected bool ContentCreated { get; set; }

        public string BackButtonText { get; set; }

        private bool backButtonPressed = false;

        /// <summary>
        /// Once a back press pops this page, later presses on it return true and are consumed, so
        /// repeated presses cannot pop more than once. A press on the root page pops nothing and
        /// leaves the back button working.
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

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected virtual void SetActivityIndicatorState(bool running)
        {
            // Looks up elements by the fixed names "activityOverlay" and "activityIndicator"; a
            // page that lacks either gets null, and that element is skipped.
            var overlay = this.FindByName<Grid>("activityOverlay");

            var activityIndicator = this.FindByName<ActivityIndicator>("activityIndicator");

            if (activityIndicator != null)
            {
                // Unlike the tabbed variant, this one also centers the indicator vertically before
                // showing it.
                activityIndicator.VerticalOptions = LayoutOptions.Center;
                activityIndicator.IsRunning = running;
                activityIndicator.IsVisible = running;
            }
            if (overlay != null)
            {
                overlay.IsVisible = running;
            }

        }
        protected virtual async void DenyAccess()
        {
            // async void, so callers cannot await the pop or observe its exceptions.
            if (this.Navigation.NavigationStack.Any())
            {
                await this.Navigation.PopToRootAsync();
            }
        }
        protected virtual bool CheckAuthentication()
        {
            // Goes through the property, so an injected manager is used when one has been set.
            return KiltaAuthenticationManager.UserIsAuthenticated;
        }
    }
}
