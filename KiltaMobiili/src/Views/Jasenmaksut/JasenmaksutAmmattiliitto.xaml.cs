/*
 * Builds the membership-fee page in code rather than XAML: a list of fee and fee-exemption cards
 * with a header that links to the fee calculator and exemption pages, plus a dimmed busy overlay.
 * InitializeComponent assembles the resources, templates and layout, and the constructor then
 * binds everything to a JasenmaksutUusiViewModel. OnAppearing loads data only while the view
 * model's DataLoaded flag is false, and both navigation handlers clear that flag so the list
 * reloads on return. The invoice button in each fee card passes its item to Handle_Clicked, which
 * opens or downloads the invoice while IsBusy drives the overlay.
 */
using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels.Jasenmaksut;
using KT.Utils.Mobile;
using KiltaMobiili.WebApi;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using KiltaMobiili.CustomControls;
using KiltaMobiili.Views.Converters;
using KiltaMobiili.Language;

namespace KiltaMobiili.Views.Jasenmaksut
{
    public partial class JasenmaksutAmmattiliitto : BaseContentPage
    {
        /// <summary>
        /// Set once in the constructor and used as BindingContext, so every path without an
        /// explicit source (list items, TemplateState, IsBusy) resolves against it.
        /// </summary>
        readonly JasenmaksutUusiViewModel viewModel;
        /// <summary>
        /// Always this page; header bindings use it as their explicit source so their Asetukset
        /// paths resolve on the page itself rather than on the view model.
        /// </summary>
        private JasenmaksutAmmattiliitto MaksutPage;
        /// <summary>
        /// Kept as fields and registered in the name scope so they can be reached by name like
        /// XAML-declared elements.
        /// </summary>
        private Grid activityOverlay;
        private ActivityIndicator activityIndicator;

        /// <summary>
        /// InitializeComponent runs before the view model exists, so bindings are created first and
        /// only start resolving once BindingContext is assigned below.
        /// </summary>
        public JasenmaksutAmmattiliitto()
        {
            InitializeComponent();
            viewModel = new JasenmaksutUusiViewModel(KiltaAuthenticationManager);
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Skips reloading when returning to a page whose data is still marked loaded; the
            // navigation handlers below clear the flag before leaving.
            if (!viewModel.DataLoaded)
            {
                viewModel.LoadData();
            }
        }

        private async void Handle_SiirryLaskuriin_Clicked(object sender, EventArgs e)
        {
            // Clearing the flag first makes OnAppearing reload the list when the user comes back
            // from the calculator.
            viewModel.DataLoaded = false;
            await Navigation.PushAsync(Asetukset.PageManager.GetJasenmaksulaskuriPage());
        }

        private async void Handle_SiirryVapautuksiin_Clicked(object sender, EventArgs e)
        {
            // Same reload-on-return rule as the calculator handler.
            viewModel.DataLoaded = false;
            await Navigation.PushAsync(Asetukset.PageManager.GetJasenmaksuvapautusPage());
        }

        /// <summary>
        /// Shared by every fee card's invoice button, whose CommandParameter is bound to the card's
        /// item, so the cast recovers the JasenmaksuViewModel for that row.
        /// </summary>
        private async void Handle_Clicked(object sender, EventArgs e)
        {
            // Shows the overlay and spinner, which are bound to IsBusy, for the whole open or
            // download.
            viewModel.IsBusy = true;
            JasenmaksuViewModel jasenmaksu = (sender as Button).CommandParameter as JasenmaksuViewModel;

            // iOS hands the formatted URL to the system browser; other platforms download the file
            // and open it locally.
            if (Device.RuntimePlatform == "iOS")
            {
                await Browser.OpenAsync(new Uri(WebUtils.FormatUrl(jasenmaksu.Jasenmaksu.LaskutiedostoUrl, false)), BrowserLaunchMode.SystemPreferred);
            }
            else
            {
                // The file name is built from the fee's start date, giving names of the form
                // Lasku_ followed by year-month-day and .pdf.
                string paivays = jasenmaksu.Jasenmaksu.Alkupvm.ToString("yyyy-MM-dd");
                await FileUtility.DownloadAndView(jasenmaksu.Jasenmaksu.LaskutiedostoUrl, "temp", "Lasku_" + paivays + ".pdf");
            }

            // Reached only after the awaited open or download has completed, which hides the
            // overlay again.
            viewModel.IsBusy = false;
        }

        /// <summary>
        /// Hand-built equivalent of the generated XAML loader; Resources must be assigned before
        /// any FindResource call so page-level keys are found before the application dictionary is
        /// consulted.
        /// </summary>
        private void InitializeComponent()
        {
            INameScope nimet = new NameScope();
            NameScope.SetNameScope(this, nimet);
            nimet.RegisterName("MaksutPage", this);
            MaksutPage = this;

            var resurssit = new ResourceDictionary();
            Resources = resurssit;
            resurssit.Add("NullToVisibilityConverter", new NullToVisibilityConverter());

            var virheNakyma = CreateJasenmaksutEiSaatavillaTemplate();
            resurssit.Add("ErrorEmptyView", virheNakyma);

            var eiLoytynytNakyma = CreateNoPaymentsTemplate();
            resurssit.Add("NothingFoundEmptyView", eiLoytynytNakyma);

            resurssit.Add("TemplateSelector", new EmptyViewTemplateSelector
            {
                EmptyTemplate = eiLoytynytNakyma,
                ErrorTemplate = virheNakyma,
                LoadingTemplate = (DataTemplate)FindResource("LoadingView")
            });

            var jasenmaksuNakyma = CreateJasenmaksuTemplate();
            resurssit.Add("Jasenmaksu", jasenmaksuNakyma);

            var vapautusNakyma = CreateMaksuvapautusTemplate();
            resurssit.Add("MaksuVapautus", vapautusNakyma);

            var jasenmaksuValitsin = new JasenmaksuTemplateSelector
            {
                JasenmaksuTemplate = jasenmaksuNakyma,
                MaksuvapautusTemplate = vapautusNakyma
            };
            resurssit.Add("JasenmaksuTemplateSelector", jasenmaksuValitsin);

            Title = Translate("Labels.Jasenmaksut");
            this.SetBinding(BackgroundColorProperty, "Asetukset.Tyyli.KorttinakymanTaustavari");
            this.SetBinding(IconImageSourceProperty, "Asetukset.TabKuvakeJasenmaksut");

            var seliteOtsikko = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 30
            };
            seliteOtsikko.SetBinding(Label.TextProperty, new Binding("Asetukset.Tekstit.JasenmaksutSelite", source: MaksutPage));

            var seliteTeksti = new Label
            {
                Style = (Style)FindResource("BasicText")
            };
            seliteTeksti.SetBinding(Label.TextProperty, new Binding("Asetukset.Tekstit.JasenmaksutSelite2", source: MaksutPage));

            var seliteLayout = new StackLayout
            {
                Padding = new Thickness(0, 10, 10, 15)
            };
            seliteLayout.Children.Add(seliteOtsikko);
            seliteLayout.Children.Add(seliteTeksti);

            var laskuriNappi = new Button
            {
                Padding = new Thickness(10, 0),
                Text = Translate("Messages.SiirryJasenmaksulaskuriin")
            };
            laskuriNappi.Clicked += Handle_SiirryLaskuriin_Clicked;

            var vapautusNappi = new Button
            {
                Padding = new Thickness(10, 0),
                Text = Translate("Messages.SiirryJasenmaksuvapaukseen")
            };
            vapautusNappi.Clicked += Handle_SiirryVapautuksiin_Clicked;
            vapautusNappi.SetBinding(IsVisibleProperty, new Binding("Asetukset.NaytetaanJasenmaksuvapautusilmoitus", source: MaksutPage));

            var otsikkoLayout = new StackLayout();
            otsikkoLayout.Children.Add(seliteLayout);
            otsikkoLayout.Children.Add(laskuriNappi);
            otsikkoLayout.Children.Add(vapautusNappi);

            var otsikkoKehys = new Frame
            {
                CornerRadius = 0,
                BackgroundColor = Color.White,
                Content = otsikkoLayout
            };

            var maksuLista = new CollectionView
            {
                EmptyViewTemplate = (DataTemplate)resurssit["TemplateSelector"],
                ItemTemplate = jasenmaksuValitsin,
                Header = otsikkoKehys,
                Footer = new StackLayout { HeightRequest = 16 }
            };
            maksuLista.SetBinding(ItemsView.EmptyViewProperty, "TemplateState");
            maksuLista.SetBinding(ItemsView.ItemsSourceProperty, "Jasenmaksut");

            var paaLayout = new StackLayout
            {
                Style = (Style)FindResource("MainLayout")
            };
            paaLayout.Children.Add(maksuLista);

            activityOverlay = new Grid
            {
                BackgroundColor = new Color(0, 0, 0, 0.6),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            activityOverlay.SetBinding(IsVisibleProperty, "IsBusy");
            nimet.RegisterName("activityOverlay", activityOverlay);

            activityIndicator = new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.Center
            };
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            activityIndicator.SetBinding(IsVisibleProperty, "IsBusy");
            activityIndicator.SetBinding(ActivityIndicator.ColorProperty, "Asetukset.Tyyli.ActivityIndicatorVari");
            nimet.RegisterName("activityIndicator", activityIndicator);

            var juuri = new Grid();
            juuri.Children.Add(paaLayout);
            juuri.Children.Add(activityOverlay);
            juuri.Children.Add(activityIndicator);

            Content = juuri;
        }

        /// <summary>
        /// Static because it reads no page state; the returned template builds a fresh label pair
        /// each time the list shows its error state.
        /// </summary>
        private static DataTemplate CreateJasenmaksutEiSaatavillaTemplate()
        {
            return new DataTemplate(() =>
            {
                var firstLevel = new StackLayout();

                var label = new Label();
                label.Margin = new Thickness(10, 65, 10, 10);
                label.FontAttributes = FontAttributes.Bold;
                label.FontSize = 18;
                label.HorizontalOptions = LayoutOptions.Fill;
                label.HorizontalTextAlignment = TextAlignment.Center;
                // Text is translated when the template is instantiated, not when the template
                // object is created.
                label.Text = Translate("Labels.JasenmaksujaEiSaatavilla");
                firstLevel.Children.Add(label);

                var labelKokeileMyohemmin = new Label();
                labelKokeileMyohemmin.FontAttributes = FontAttributes.Italic;
                labelKokeileMyohemmin.FontSize = 12;
                labelKokeileMyohemmin.HorizontalOptions = LayoutOptions.Fill;
                labelKokeileMyohemmin.HorizontalTextAlignment = TextAlignment.Center;
                labelKokeileMyohemmin.Text = Translate("Messages.KokeileMyohemmin");
                firstLevel.Children.Add(labelKokeileMyohemmin);

                return firstLevel;
            });
        }

        /// <summary>
        /// Same layout as the error template but with different texts; the selector built in
        /// InitializeComponent picks between the two.
        /// </summary>
        private DataTemplate CreateNoPaymentsTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout();

                var titleLabel = new Label
                {
                    Margin = new Thickness(10, 65, 10, 10),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 18,
                    HorizontalOptions = LayoutOptions.Fill,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = Translate("Labels.JasenmaksujaiOle")
                };
                layout.Children.Add(titleLabel);

                var messageLabel = new Label
                {
                    FontAttributes = FontAttributes.Italic,
                    FontSize = 12,
                    HorizontalOptions = LayoutOptions.Fill,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = Translate("Messages.PalaaMyohemmin")
                };
                layout.Children.Add(messageLabel);

                return layout;
            });
        }

        /// <summary>
        /// Card for a normal fee item; every binding path here is relative to the list item, a
        /// JasenmaksuViewModel.
        /// </summary>
        private DataTemplate CreateJasenmaksuTemplate()
        {
            return new DataTemplate(() =>
            {
                // Placed in the first grid column, which gets 15 of 100 star units of the card
                // width.
                var iconLabel = new Label
                {
                    FontSize = 30,
                    HorizontalOptions = LayoutOptions.Center,
                    Style = (Style)FindResource("BasicIcon"),
                    Text = Translate("Labels.IconJasenmaksu"),
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetColumn(iconLabel, 0);

                var alkupvmLabel = new Label();
                // The three date-period labels share one visibility binding so start date, dash
                // and end date appear or hide together.
                alkupvmLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Asetukset.IsJasenmaksutAlkuJaLoppupvmVisible"));
                alkupvmLabel.SetBinding(Label.TextProperty, new Binding("Jasenmaksu.Alkupvm", stringFormat: "{0:dd.MM.yyyy}"));

                var separatorLabel = new Label
                {
                    Style = (Style)FindResource("SmallListHeader"),
                    Text = "-"
                };
                separatorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Asetukset.IsJasenmaksutAlkuJaLoppupvmVisible"));

                var loppupvmLabel = new Label();
                loppupvmLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Asetukset.IsJasenmaksutAlkuJaLoppupvmVisible"));
                loppupvmLabel.SetBinding(Label.TextProperty, new Binding("Jasenmaksu.Loppupvm", stringFormat: "{0:dd.MM.yyyy}"));

                var periodLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { alkupvmLabel, separatorLabel, loppupvmLabel }
                };

                var maksunNimiLabel = new Label();
                maksunNimiLabel.SetBinding(Label.TextProperty, new Binding("MaksunNimi"));

                var summaLabel = new Label();
                // F2 always shows two decimals, so a sum of 12.5 is shown as 12.50 followed by the
                // separate euro label.
                summaLabel.SetBinding(Label.TextProperty, new Binding("Jasenmaksu.Summa", stringFormat: "{0:F2}"));

                var amountLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { maksunNimiLabel, summaLabel, new Label { Text = "€" } }
                };

                var tositepvmLabel = new Label();
                tositepvmLabel.SetBinding(Label.TextProperty, new Binding("Jasenmaksu.Tositepvm", stringFormat: "{0:dd.MM.yyyy}"));

                var kirjausLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { new Label { Text = Translate("Labels.KirjausPvm") }, tositepvmLabel }
                };

                var avaaLaskuButton = new Button
                {
                    BackgroundColor = Color.FromHex("#68AA4C"),
                    CornerRadius = 5,
                    HeightRequest = 40,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Text = Translate("Labels.AvaaLasku"),
                    TextColor = Color.White,
                    WidthRequest = 120
                };
                // Handle_Clicked reads CommandParameter, so the "." binding below hands it the
                // whole item rather than a property of it.
                avaaLaskuButton.Clicked += Handle_Clicked;
                avaaLaskuButton.SetBinding(Button.CommandParameterProperty, new Binding("."));

                var laskuLayout = new StackLayout
                {
                    Padding = new Thickness(0, 10, 0, 0),
                    Children = { avaaLaskuButton }
                };
                // The invoice button's container visibility is derived from LaskutiedostoUrl
                // through the page's NullToVisibilityConverter, so FindResource must find that key
                // when each card is created.
                laskuLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Jasenmaksu.LaskutiedostoUrl", converter: (IValueConverter)FindResource("NullToVisibilityConverter")));

                var detailsLayout = new StackLayout
                {
                    Children = { periodLayout, amountLayout, kirjausLayout, laskuLayout }
                };
                Grid.SetColumn(detailsLayout, 1);

                // 15 and 85 star units split the width proportionally, so on a 400-unit-wide card
                // the icon column gets 60 and the details 340.
                var grid = new Grid
                {
                    Padding = new Thickness(0, 10),
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(85, GridUnitType.Star) }
                    }
                };
                grid.Children.Add(iconLabel);
                grid.Children.Add(detailsLayout);

                var cardMain = new StackLayout
                {
                    Style = (Style)FindResource("CardMain"),
                    Children = { grid }
                };

                var cardOuter = new StackLayout
                {
                    Style = (Style)FindResource("CardOuter"),
                    Children = { cardMain }
                };

                // Three nested StackLayouts carry the CardPadding, CardOuter and CardMain styles
                // from outside in.
                return new StackLayout
                {
                    Style = (Style)FindResource("CardPadding"),
                    Children = { cardOuter }
                };
            });
        }

        /// <summary>
        /// Looks in the page's own dictionary first and then falls back to the application
        /// dictionary; styles such as BasicText and the LoadingView template come from there.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // The application dictionary is indexed without a key check, unlike the page lookup
            // above.
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Card for an exemption item; it reuses the fee card's icon and period row but has no
        /// amount, posting date or invoice button.
        /// </summary>
        private DataTemplate CreateMaksuvapautusTemplate()
        {
            return new DataTemplate(() =>
            {
                var iconLabel = new Label
                {
                    FontSize = 30d,
                    HorizontalOptions = LayoutOptions.Center,
                    Style = (Style)FindResource("BasicIcon"),
                    Text = Translate("Labels.IconJasenmaksu"),
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetColumn(iconLabel, 0);

                var alkupvmLabel = new Label();
                alkupvmLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Asetukset.IsJasenmaksutAlkuJaLoppupvmVisible"));
                alkupvmLabel.SetBinding(Label.TextProperty, new Binding("Jasenmaksu.Alkupvm", stringFormat: "{0:dd.MM.yyyy}"));

                var separatorLabel = new Label();
                separatorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Asetukset.IsJasenmaksutAlkuJaLoppupvmVisible"));
                separatorLabel.Style = (Style)FindResource("SmallListHeader");
                separatorLabel.Text = "-";

                var loppupvmLabel = new Label();
                loppupvmLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Asetukset.IsJasenmaksutAlkuJaLoppupvmVisible"));
                loppupvmLabel.SetBinding(Label.TextProperty, new Binding("Jasenmaksu.Loppupvm", stringFormat: "{0:dd.MM.yyyy}"));

                var periodLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
                periodLayout.Children.Add(alkupvmLabel);
                periodLayout.Children.Add(separatorLabel);
                periodLayout.Children.Add(loppupvmLabel);

                var nameLabel = new Label();
                nameLabel.SetBinding(Label.TextProperty, new Binding("MaksunNimi"));

                var nameLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
                nameLayout.Children.Add(nameLabel);

                var statusLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
                // The status row showing that the exemption is being processed appears only while
                // the item's VapautusKasittelyssa binding is true.
                statusLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("VapautusKasittelyssa"));
                statusLayout.Children.Add(new Label { Text = Translate("Labels.JasenmaksunTila") });
                statusLayout.Children.Add(new Label { Text = Translate("Labels.Kasittelyssa") });

                var detailsLayout = new StackLayout();
                Grid.SetColumn(detailsLayout, 1);
                detailsLayout.Children.Add(periodLayout);
                detailsLayout.Children.Add(nameLayout);
                detailsLayout.Children.Add(statusLayout);

                var grid = new Grid { Padding = new Thickness(0d, 10d) };
                // Same 15 to 85 column split as the fee card so both card kinds line up in one
                // list.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(85, GridUnitType.Star) });
                grid.Children.Add(iconLabel);
                grid.Children.Add(detailsLayout);

                var cardMain = new StackLayout { Style = (Style)FindResource("CardMain") };
                cardMain.Children.Add(grid);

                var cardOuter = new StackLayout { Style = (Style)FindResource("CardOuter") };
                cardOuter.Children.Add(cardMain);

                var cardPadding = new StackLayout { Style = (Style)FindResource("CardPadding") };
                cardPadding.Children.Add(cardOuter);

                return cardPadding;
            });
        }

        /// <summary>
        /// Resolves a translation key through the same TranslateExtension used by XAML markup,
        /// calling ProvideValue without a service provider.
        /// </summary>
        private static string Translate(string key)
        {
            return (string)((IMarkupExtension)new TranslateExtension { Value = key }).ProvideValue(null);
        }
    }
}
