/*
 * Builds, entirely in code, a scrolling page that lists the signed-in user's association
 * memberships. Each membership shows its kind, extra info, role holders with phone and email
 * links, a web link and a logo. The constructor builds the view tree first and then makes the page
 * its own binding context. Paths that start with Asetukset, and the
 * YhdistystiedotViewModel.Jasenyydet list, therefore resolve against the page, while paths inside
 * the item templates resolve against each membership or role item. The view model is created only
 * when the user is authenticated at construction, and OnAppearing asks it to load data each time
 * the page appears.
 */
using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.CustomControls;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.Views.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    public partial class Yhdistystiedot : BaseContentPage
    {
        /// <summary>
        /// Set to the page itself while the view tree is built.
        /// </summary>
        private BaseContentPage YhdistystiedotPage;
        /// <summary>
        /// Repeating list of membership views; each item is built by LoadYhdistystiedotTemplate
        /// through the YhdistystiedotTemplate resource.
        /// </summary>
        private StackLayoutList JasenyydetCollection;
        /// <summary>
        /// Empty layout placed after the membership list; nothing in this class adds children to
        /// it.
        /// </summary>
        private StackLayout ExtraContent;

        /// <summary>
        /// Stays null when the user was not authenticated at construction, so the membership list
        /// binding resolves to nothing.
        /// </summary>
        public YhdistystiedotViewModel YhdistystiedotViewModel { get; set; }
        
        public Yhdistystiedot(TahoViewModel tahoViewModel)
        {
            // Builds the view tree and its bindings before any binding context exists; they take
            // effect once BindingContext is set below.
            InitializeComponent();
            
            // Authentication is checked only here, so signing in later does not create a view
            // model for this page instance.
            if (KiltaAuthenticationManager.UserIsAuthenticated)
                YhdistystiedotViewModel = new YhdistystiedotViewModel(KiltaAuthenticationManager);

            // Set after the view model so the first binding pass already sees it when it exists.
            BindingContext = this;
        }

        protected override void OnAppearing()
        {
            // The null-conditional call skips loading for unauthenticated users; otherwise data is
            // fetched again on every appearance.
            YhdistystiedotViewModel?.HaeTiedot();
        }

        /// <summary>
        /// Replaces the page Resources with its own converters and the membership template. It then
        /// binds the title and tab icon to settings and stacks the header image, the membership
        /// list and ExtraContent inside a ScrollView. NullToVisibilityConverter and the MainLayout
        /// style are read straight from the application resources here.
        /// </summary>
        private void InitializeComponent()
        {
            YhdistystiedotPage = this;
            if (StyleId == null)
                StyleId = "YhdistystiedotPage";

            var resources = new ResourceDictionary
            {
                { "InvertBooleanConverter", new InvertBooleanConverter() },
                { "YhdistyskuvaToImagesourceConverter", new YhdistyskuvaToImagesourceConverter() },
                { "PhoneToDashConverter", new PhoneToDashConverter() },
                { "YhdistystiedotTemplate", new DataTemplate(LoadYhdistystiedotTemplate) }
            };
            Resources = resources;

            this.SetBinding(TitleProperty, "Asetukset.Tekstit.JasenyhdistyksetOtsikko");
            this.SetBinding(IconImageSourceProperty, "Asetukset.TabKuvakeYhdistys");

            var scrollView = new ScrollView();
            scrollView.SetBinding(BackgroundColorProperty, "Asetukset.Tyyli.OmatTiedotTaustaVari");

            var mainLayout = new StackLayout
            {
                Style = (Style)Application.Current.Resources["MainLayout"]
            };

            var yhdistysKuva = new Image { Aspect = Aspect.AspectFill };
            yhdistysKuva.SetBinding(IsVisibleProperty, "Asetukset.YhdistysKuva",
                converter: (IValueConverter)Application.Current.Resources["NullToVisibilityConverter"]);
            yhdistysKuva.SetBinding(Image.SourceProperty, "Asetukset.YhdistysKuva");
            mainLayout.Children.Add(yhdistysKuva);

            JasenyydetCollection = new StackLayoutList
            {
                StyleId = "JasenyydetCollection",
                ItemTemplate = (DataTemplate)resources["YhdistystiedotTemplate"]
            };
            JasenyydetCollection.SetBinding(StackLayoutList.ItemsSourceProperty, "YhdistystiedotViewModel.Jasenyydet");
            mainLayout.Children.Add(JasenyydetCollection);

            ExtraContent = new StackLayout { StyleId = "ExtraContent" };
            mainLayout.Children.Add(ExtraContent);

            scrollView.Content = mainLayout;
            Content = scrollView;
        }

        /// <summary>
        /// Factory for one membership view, called by the list for each item. Bindings with source:
        /// this read settings from the page, and bindings without a source read the membership
        /// item.
        /// </summary>
        private object LoadYhdistystiedotTemplate()
        {
            // LookupResource checks the page dictionary first, so InvertBooleanConverter comes
            // from the page and NullToVisibilityConverter falls back to the application.
            var invertBoolean = (IValueConverter)LookupResource("InvertBooleanConverter");
            var nullToVisibility = (IValueConverter)LookupResource("NullToVisibilityConverter");

            var root = CreateIconGrid();
            // A 15-unit top gap separates consecutive memberships.
            root.Padding = new Thickness(0, 15, 0, 0);
            root.Children.Add(CreateIcon("Asetukset.Tekstit.IconVanhaYhdistysTiedotYhdistys"));

            var content = new StackLayout();
            Grid.SetRow(content, 0);
            Grid.SetColumn(content, 1);

            var header = new Label();
            // Inverted, so the header and the plain name show only when the setting is false.
            header.SetBinding(VisualElement.IsVisibleProperty, new Binding("Asetukset.JasenyhdistysOtsikkoOmatTiedotSivulla", converter: invertBoolean, source: this));
            header.Style = Styles.SmallListHeaderStyle;
            header.SetBinding(Label.TextProperty, new Binding("Asetukset.Tekstit.Jasenyhdistys", source: this));
            content.Children.Add(header);

            var name = new Label();
            name.SetBinding(VisualElement.IsVisibleProperty, new Binding("Asetukset.JasenyhdistysOtsikkoOmatTiedotSivulla", converter: invertBoolean, source: this));
            name.Style = Styles.BoldBasicTextStyle;
            // Shown in the regular bold text style; the title below shows the same name in a
            // larger font.
            name.SetBinding(Label.TextProperty, new Binding("Jasenyhdistys.KokoNimi"));
            content.Children.Add(name);

            var title = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
            };
            // Not inverted, so exactly one of the header-plus-name pair or this title is visible
            // for any value of the setting.
            title.SetBinding(VisualElement.IsVisibleProperty, new Binding("Asetukset.JasenyhdistysOtsikkoOmatTiedotSivulla", source: this));
            title.SetBinding(Label.TextProperty, new Binding("Jasenyhdistys.KokoNimi"));
            content.Children.Add(title);

            var details = new StackLayout();

            var membershipGrid = CreateIconGrid();
            membershipGrid.Padding = new Thickness(0, 16, 0, 0);
            // The whole membership-kind row hides when Jasenlaji is null.
            membershipGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("Jasenlaji", converter: nullToVisibility));
            membershipGrid.Children.Add(CreateIcon("Asetukset.Tekstit.IconVanhaYhdistysTiedotJasenlaji"));
            var membership = new Label { Style = Styles.SmallListHeaderStyle };
            Grid.SetRow(membership, 0);
            Grid.SetColumn(membership, 1);
            membership.SetBinding(Label.TextProperty, new Binding("Jasenlaji"));
            membershipGrid.Children.Add(membership);
            details.Children.Add(membershipGrid);

            var infoGrid = CreateIconGrid();
            infoGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("Lisatiedot", converter: nullToVisibility));
            infoGrid.Children.Add(CreateIcon("Asetukset.Tekstit.IconVanhaYhdistysTiedotLisatiedot"));
            var infoStack = new StackLayout();
            Grid.SetRow(infoStack, 0);
            Grid.SetColumn(infoStack, 1);
            // The translated caption is resolved once when the view is created rather than bound,
            // so it keeps that text afterwards.
            infoStack.Children.Add(new Label
            {
                Style = Styles.SmallListHeaderStyle,
                Text = (string)((IMarkupExtension)new TranslateExtension { Value = "Labels.Lisatiedot" }).ProvideValue(null)
            });
            var info = new Label { Style = Styles.BoldBasicTextStyle };
            info.SetBinding(Label.TextProperty, new Binding("Lisatiedot"));
            infoStack.Children.Add(info);
            infoGrid.Children.Add(infoStack);
            details.Children.Add(infoGrid);

            // The negative bottom margin of 6 and zero spacing pull the role rows tight against
            // the following rows.
            var rolesCollection = new StackLayoutList
            {
                StyleId = "RolesCollection",
                Margin = new Thickness(0, 0, 0, -6),
                Padding = new Thickness(0)
            };
            rolesCollection.SetBinding(StackLayoutList.ItemsSourceProperty, new Binding("Roolit"));
            rolesCollection.Spacing = 0;
            // Each role item gets its view from CreateHenkiloTemplate.
            rolesCollection.ItemTemplate = CreateHenkiloTemplate();
            details.Children.Add(rolesCollection);

            var webGrid = CreateIconGrid();
            // Visibility depends on the association object itself, not on its Www value, so the
            // row can show with an empty link.
            webGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("Jasenyhdistys", converter: nullToVisibility));
            webGrid.Children.Add(CreateIcon("Asetukset.Tekstit.IconVanhaYhdistysTiedotVerkkosivut"));
            var webStack = new StackLayout();
            Grid.SetRow(webStack, 0);
            Grid.SetColumn(webStack, 1);
            webStack.Children.Add(new Label
            {
                Style = Styles.SmallListHeaderStyle,
                Text = "Verkkosivut"
            });
            var webLink = new WebLink();
            // The same Www value feeds both the navigation target and the displayed text.
            webLink.SetBinding(WebLink.NavigateUrlProperty, new Binding("Jasenyhdistys.Www"));
            webLink.Style = Styles.LinkStyle;
            webLink.SetBinding(Label.TextProperty, new Binding("Jasenyhdistys.Www"));
            webStack.Children.Add(webLink);
            webGrid.Children.Add(webStack);
            details.Children.Add(webGrid);

            var logo = new Image
            {
                Margin = new Thickness(5, 5, 0, 0),
                Aspect = Aspect.AspectFit
            };
            logo.SetBinding(VisualElement.IsVisibleProperty, new Binding("Yhdistyskuva.Kuva", converter: nullToVisibility));
            // The logo converter comes from the page resources, and the image hides when the
            // picture data is null.
            logo.SetBinding(Image.SourceProperty, new Binding("Yhdistyskuva.Kuva", converter: (IValueConverter)LookupResource("YhdistyskuvaToImagesourceConverter")));
            logo.Style = Styles.YhdistysLogoStyle;
            details.Children.Add(logo);

            content.Children.Add(details);
            root.Children.Add(content);
            return root;
        }

        /// <summary>
        /// Two star columns weighted 16 and 84 split the width proportionally, for example 300
        /// units gives 48 for the icon and 252 for the content. One auto-height row holds both.
        /// </summary>
        private Grid CreateIconGrid()
        {
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(16, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(84, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            return grid;
        }

        /// <summary>
        /// Places an icon label in column 0 of a CreateIconGrid grid. Its glyph text and colour are
        /// bound to page settings, where iconPath names the settings property that holds the glyph.
        /// </summary>
        private CustomLabel CreateIcon(string iconPath)
        {
            var icon = new CustomLabel();
            Grid.SetRow(icon, 0);
            Grid.SetColumn(icon, 0);
            icon.HorizontalOptions = LayoutOptions.Center;
            icon.Style = (Style)LookupResource("BasicIcon");
            icon.SetBinding(Label.TextProperty, new Binding(iconPath, source: this));
            icon.SetBinding(Label.TextColorProperty, new Binding("Asetukset.Tyyli.IkoniVari", source: this));
            icon.VerticalOptions = LayoutOptions.Start;
            return icon;
        }

        /// <summary>
        /// Page resources take precedence. Keys such as BasicIcon and NullToVisibilityConverter are
        /// not in the page dictionary, so they come from the application resources.
        /// </summary>
        private object LookupResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Builds the template for one role entry; its unsourced bindings resolve against a role
        /// item from Roolit.
        /// </summary>
        private DataTemplate CreateHenkiloTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Padding = new Thickness(0, 0, 0, 16)
                };
                // Roles without a Henkilo are hidden entirely rather than shown with empty fields.
                grid.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Henkilo", converter: (IValueConverter)LookupResource("NullToVisibilityConverter")));
                // Repeats the 16/84 column layout of CreateIconGrid, adding a bottom padding of 16
                // that separates role rows.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(16, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(84, GridUnitType.Star) });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var icon = new CustomLabel
                {
                    HorizontalOptions = LayoutOptions.Center,
                    Style = (Style)LookupResource("BasicIcon"),
                    VerticalOptions = LayoutOptions.Start
                };
                // Every role row uses the same settings-driven icon, bound to the page rather than
                // to the role.
                icon.SetBinding(Label.TextProperty,
                    new Binding("Asetukset.Tekstit.IconVanhaYhdistysTiedotRooliNimi", source: this));
                icon.SetBinding(Label.TextColorProperty,
                    new Binding("Asetukset.Tyyli.IkoniVari", source: this));
                Grid.SetRow(icon, 0);
                Grid.SetColumn(icon, 0);
                grid.Children.Add(icon);

                var details = new StackLayout();
                Grid.SetRow(details, 0);
                Grid.SetColumn(details, 1);

                var rooliLabel = new Label { Style = Styles.SmallListHeaderStyle };
                rooliLabel.SetBinding(Label.TextProperty, new Binding("RooliNimi"));
                details.Children.Add(rooliLabel);

                var nimiLabel = new Label { Style = Styles.BoldBasicTextStyle };
                nimiLabel.SetBinding(Label.TextProperty, new Binding("Henkilo.KokoNimi"));
                details.Children.Add(nimiLabel);

                var puhelinLayout = new StackLayout { Orientation = StackOrientation.Vertical };
                puhelinLayout.Children.Add(new Label
                {
                    Style = Styles.SmallListHeaderStyle,
                    Text = (string)new TranslateExtension { Value = "Labels.Puhelin" }.ProvideValue(null)
                });
                var puhelinLink = new PhoneNumberLink();
                // The link receives the raw number, while the displayed text goes through
                // PhoneToDashConverter, so formatting does not change what is dialled.
                puhelinLink.SetBinding(PhoneNumberLink.PhoneNumberProperty, new Binding("Henkilo.Puhelin"));
                puhelinLink.Style = Styles.LinkStyle;
                puhelinLink.SetBinding(Label.TextProperty,
                    new Binding("Henkilo.Puhelin", converter: (IValueConverter)LookupResource("PhoneToDashConverter")));
                puhelinLayout.Children.Add(puhelinLink);
                details.Children.Add(puhelinLayout);

                var emailLayout = new StackLayout { Orientation = StackOrientation.Vertical };
                emailLayout.Children.Add(new Label
                {
                    Style = Styles.SmallListHeaderStyle,
                    Text = (string)new TranslateExtension { Value = "Labels.Email" }.ProvideValue(null)
                });
                var emailLink = new EmailLink();
                // Address and text both come from Henkilo.Email unchanged.
                emailLink.SetBinding(EmailLink.EmailAddressProperty, new Binding("Henkilo.Email"));
                emailLink.Style = Styles.LinkStyle;
                emailLink.SetBinding(Label.TextProperty, new Binding("Henkilo.Email"));
                emailLayout.Children.Add(emailLink);
                details.Children.Add(emailLayout);

                grid.Children.Add(details);
                return grid;
            });
        }
    }
}
