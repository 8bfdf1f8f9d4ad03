namespace KiltaMobiili.Views.Jasenmaksut
{
    using KiltaMobiili.BasePages;
    using KiltaMobiili.Language;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using static KiltaMobiili.Language.Resources.Language;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JasenmaksutAmmattiliitto : BaseContentPage 
	{
		public JasenmaksutAmmattiliitto ()
		{
			InitializeComponent ();
		}

        private DataTemplate CreateJasenmaksuTemplate()
        {
            return new DataTemplate(() =>
            {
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
                // The start date, the dash and the end date share one visibility setting, so the
                // period is shown or hidden as a unit. Keep all three bindings in step, or a lone
                // date or dash can remain.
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
                // Two decimals, so 12.5 shows as "12.50". The euro sign is a separate label and
                // not part of the format.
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
                avaaLaskuButton.Clicked += Handle_Clicked;
                // Binds the whole item as the command parameter, so the click handler receives the
                // entire row object rather than a single field.
                avaaLaskuButton.SetBinding(Button.CommandParameterProperty, new Binding("."));

                var laskuLayout = new StackLayout
                {
                    Padding = new Thickness(0, 10, 0, 0),
                    Children = { avaaLaskuButton }
                };
                // The invoice button's container is shown or hidden by whether the invoice file
                // URL is set, so the button only appears when there is an invoice to open.
                laskuLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Jasenmaksu.LaskutiedostoUrl", converter: (IValueConverter)FindResource("NullToVisibilityConverter")));

                var detailsLayout = new StackLayout
                {
                    Children = { periodLayout, amountLayout, kirjausLayout, laskuLayout }
                };
                Grid.SetColumn(detailsLayout, 1);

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

                // Three nested layouts carry the card padding, outer and main styles. The item
                // root is the outermost one.
                return new StackLayout
                {
                    Style = (Style)FindResource("CardPadding"),
                    Children = { cardOuter }
                };
            });
        }

        /// <summary>
        /// Looks the key up in the page's own resources first, so a page-level style or converter
        /// overrides the application-wide one with the same key. Falls back to the application
        /// dictionary, whose indexer throws if the key exists in neither place.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // Calls the markup extension directly in code with no service provider, so the
            // translation must not depend on XAML context.
            return (string)((IMarkupExtension)new TranslateExtension { Value = key }).ProvideValue(null);
        }
	}
}
