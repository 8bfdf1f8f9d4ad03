using KiltaMobiili.BasePages;
using KiltaMobiili.CustomControls;
using KiltaMobiili.Language;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Yhdistystiedot : BaseContentPage
    {
        /// <summary>
        /// Looks in the page's own resources first, so a page-level entry overrides an
        /// application-wide one with the same key. Falls back to the application dictionary, whose
        /// indexer throws if the key is absent there too.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            return Application.Current.Resources[key];
        }

        private DataTemplate CreateHenkiloTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Padding = new Thickness(0, 0, 0, 16)
                };
                // The whole row is hidden when the bound item has no Henkilo, so roles without a
                // person take no space.
                grid.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Henkilo", converter: (IValueConverter)FindResource("NullToVisibilityConverter")));
                // Star widths of 16 and 84 split the row 16% for the icon and 84% for the details.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(16, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(84, GridUnitType.Star) });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var icon = new CustomLabel
                {
                    HorizontalOptions = LayoutOptions.Center,
                    Style = (Style)FindResource("BasicIcon"),
                    VerticalOptions = LayoutOptions.Start
                };
                // Icon text and colour bind to this page rather than the row item, so every row
                // shows the same icon from the page's settings.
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

                // Binds to the row item's RooliNimi, not to the person.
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
                // The dialled number is the raw value, while the visible text passes through the
                // converter; the two bindings are independent.
                puhelinLink.SetBinding(PhoneNumberLink.PhoneNumberProperty, new Binding("Henkilo.Puhelin"));
                puhelinLink.Style = Styles.LinkStyle;
                puhelinLink.SetBinding(Label.TextProperty,
                    new Binding("Henkilo.Puhelin", converter: (IValueConverter)FindResource("PhoneToDashConverter")));
                puhelinLayout.Children.Add(puhelinLink);
                details.Children.Add(puhelinLayout);

                var emailLayout = new StackLayout { Orientation = StackOrientation.Vertical };
                emailLayout.Children.Add(new Label
                {
                    Style = Styles.SmallListHeaderStyle,
                    Text = (string)new TranslateExtension { Value = "Labels.Email" }.ProvideValue(null)
                });
                var emailLink = new EmailLink();
                emailLink.SetBinding(EmailLink.EmailAddressProperty, new Binding("Henkilo.Email"));
                emailLink.Style = Styles.LinkStyle;
                // The address is shown unconverted, unlike the phone number.
                emailLink.SetBinding(Label.TextProperty, new Binding("Henkilo.Email"));
                emailLayout.Children.Add(emailLink);
                details.Children.Add(emailLayout);

                grid.Children.Add(details);
                return grid;
            });
        }
    }
}
