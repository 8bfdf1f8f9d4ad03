using System;
using KiltaMobiili.BasePages;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RSSPage : BaseContentPage
    {
        /// <summary>
        /// The XAML card template binds to ViewModel.IsBoldedAndLargeFont and ViewModel.ShowDates
        /// by this name, so renaming this property breaks those bindings.
        /// </summary>
        public RSSPageViewModel ViewModel { get; set; }

        /// <summary>
        /// Defaults are ascending false, takeLastMonths 0 and hideDates false.
        /// </summary>
        public RSSPage(string feedUrl, string title) : this(new RSSPageViewModel(feedUrl, false, 0, false), title)
        { }
        public RSSPage(string feedUrl, string title, bool ascending) : this(new RSSPageViewModel(feedUrl, ascending, 0, false), title)
        { }
        public RSSPage(string feedUrl, string title, int takeLastMonths) : this(new RSSPageViewModel(feedUrl, false, takeLastMonths, false), title)
        { }

        public RSSPage(string feedUrl, string title, bool ascending, bool hideDates) : this(new RSSPageViewModel(feedUrl, ascending, 0, hideDates), title)
        { }

        /// <summary>
        /// With custom date labels the feed's own dates are hidden. Social sharing adds a toolbar
        /// item that shares the feed's address. The optional last parameter keeps this apart from the
        /// (feedUrl, title, ascending, hideDates) constructor, which has the same four types.
        /// </summary>
        public RSSPage(string feedUrl, string title, bool useCustomDateLabels, bool enableSocialSharing, bool ascending = false) : this(new RSSPageViewModel(feedUrl, ascending, 0, useCustomDateLabels), title)
        {
            if (enableSocialSharing)
            {
                ToolbarItems.Add(new ToolbarItem(LanguageManager.Labels.Jaa, Asetukset.Kuvakansio + "share.png",
                    async () => await Share.RequestAsync(new ShareTextRequest { Title = title, Uri = feedUrl })));
            }
        }

        public RSSPage(RSSPageViewModel viewModel, string title)
        {
            InitializeComponent();
            ViewModel = viewModel;
            BindingContext = ViewModel;
            Title = title;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning to the page reloads the feed. Because the
            // method is async void, exceptions from LueRSS do not reach any caller.
            await ViewModel.LueRSS();
        }
    }
}
