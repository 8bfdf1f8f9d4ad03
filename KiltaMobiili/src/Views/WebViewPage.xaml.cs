using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels;
using KiltaMobiili.Language;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewPage : BaseContentPage
    {
        /// <summary>
        /// private <see cref="WebViewPageViewModel"/> _model
        /// </summary>
        private readonly WebViewPageViewModel _model;

        /// <summary>
        /// public WebViewPage(WebViewPageViewModel model, bool showNavigationButtons, bool showBusyIndicator = true)
        /// </summary>
        /// <remarks>
        /// Binds the model, sets the title and busy state and initializes the buttons.
        /// </remarks>
        /// <param name="model"></param>
        /// <param name="showNavigationButtons"></param>
        /// <param name="showBusyIndicator"></param>
        public WebViewPage(WebViewPageViewModel model, bool showNavigationButtons, bool showBusyIndicator = true)
        {
            _model = model;
            // BindingContext is set before InitializeComponent so the XAML bindings to Url, IsBusy
            // and the indicator color resolve against this model from the first layout.
            BindingContext = _model;
            Title = _model.Title;
            // IsBusy is set before any navigation so the dimmed overlay and spinner cover the page
            // until the first Navigated event clears it; passing false leaves the page uncovered
            // from the start.
            _model.IsBusy = showBusyIndicator;
            InitializeComponent();
            // The handler is attached only after InitializeComponent, because webViewObject does
            // not exist before then.
            webViewObject.Navigated += WebView_Navigated;
            initializeButtons(showNavigationButtons);
        }

        /// <summary>
        /// public WebViewPage(string title, string uri, bool showNavigationButtons)
        /// </summary>
        /// <param name="title"></param>
        /// <param name="uri"></param>
        /// <param name="showNavigationButtons"></param>
        public WebViewPage(string title, string uri, bool showNavigationButtons)
            : this(new WebViewPageViewModel(title, uri), showNavigationButtons, true)
        {
        }

        /// <summary>
        /// public WebViewPage(string title, string uri, bool showNavigationButtons = false, bool showBusyIndicator = true)
        /// </summary>
        /// <param name="title"></param>
        /// <param name="uri"></param>
        /// <param name="showNavigationButtons"></param>
        /// <param name="showBusyIndicator"></param>
        public WebViewPage(string title, string uri, bool showNavigationButtons = false, bool showBusyIndicator = true)
            : this(new WebViewPageViewModel(title, uri), showNavigationButtons, showBusyIndicator)
        {
        }

        /// <summary>
        /// public WebViewPage(string title, string uri, string htmlContent)
        /// </summary>
        /// <remarks>
        /// Shows the given HTML content without navigation buttons and busy indicator.
        /// </remarks>
        /// <param name="title"></param>
        /// <param name="uri"></param>
        /// <param name="htmlContent"></param>
        public WebViewPage(string title, string uri, string htmlContent)
            : this(new WebViewPageViewModel(title, uri), false, false)
        {
            // This replaces the Url binding, so the page shows the given HTML and the uri only
            // feeds the model.
            var htmlSource = new HtmlWebViewSource { Html = htmlContent };
            webViewObject.Source = htmlSource;
        }

        /// <summary>
        /// protected <see cref="WebView"/> getWebViewObject()
        /// </summary>
        /// <remarks>
        /// returns the main WebViewObject.
        /// </remarks>
        /// <returns></returns>
        protected WebView getWebViewObject()
        {
            return webViewObject;
        }

        /// <summary>
        /// private void initializeButtons(bool showNavigationButtons)
        /// </summary>
        /// <remarks>
        /// Sets initial state to navigationButtons and buttons.
        /// </remarks>
        /// <param name="showNavigationButtons"></param>
        private void initializeButtons(bool showNavigationButtons)
        {
            // The buttons start disabled in XAML and are only enabled by WebView_Navigated, so a
            // hidden or never-navigated page keeps them off.
            navigationButtons.IsVisible = showNavigationButtons;
            backButton.Text = $"< { LanguageManager.Labels.BackButton}";
            forwardButton.Text = $"{ LanguageManager.Labels.ForwardButton } >";
        }

        /// <summary>
        /// private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        /// </summary>
        /// <remarks>
        /// Sets IsBusy = false and updates the navigation buttons.
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            // Navigated fires for every load, including GoBack and GoForward, so the overlay
            // clears and the button states follow the current history each time.
            _model.IsBusy = false;
            backButton.IsEnabled = webViewObject.CanGoBack;
            forwardButton.IsEnabled = webViewObject.CanGoForward;
        }

        // Button Click events
        /// <summary>
        /// protected void backClicked(object sender, EventArgs e)
        /// </summary>
        /// <remarks>
        /// Used by XAML. Navigates to backward. 
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void backClicked(object sender, EventArgs e)
        {
            // The check guards against a click arriving before the button state has been refreshed
            // after a navigation.
            if (webViewObject.CanGoBack)
            {
                webViewObject.GoBack();
            }
        }

        /// <summary>
        /// protected void forwardClicked(object sender, EventArgs e)
        /// </summary>
        /// <remarks>
        /// Used by XAML. Navigates to Forward.
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void forwardClicked(object sender, EventArgs e)
        {
            // Same guard as backClicked: the enabled state can lag behind the web view's real
            // history.
            if (webViewObject.CanGoForward)
            {
                webViewObject.GoForward();
            }
        }
    }
}
