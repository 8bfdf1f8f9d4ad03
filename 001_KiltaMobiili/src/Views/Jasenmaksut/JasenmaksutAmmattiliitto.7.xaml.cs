using KiltaMobiili.BasePages;
using KiltaMobiili.BLLExtension;
using KiltaMobiili.Language;
using KiltaMobiili.Tools;
using KiltaMobiili.WebApi;
using KT.Utils.Mobile;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views.Jasenmaksut
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JasenmaksutAmmattiliitto : BaseContentPage
    {
        private DataTemplate CreateJasenmaksuTemplate()
        {
            // The factory runs once per card, so every card gets its own controls; sharing them
            // across items would detach them from earlier cards.
            return new DataTemplate(() =>
            {
                var iconLabel = new Label
                {
                    FontSize = 30d,
                    HorizontalOptions = LayoutOptions.Center,
                    Style = GetStyle("BasicIcon"),
                    Text = Translate("Labels.IconJasenmaksu"),
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetColumn(iconLabel, 0);

                var alkupvmLabel = new Label();
                // The start date, dash and end date bind to the same setting so the period shows
                // or hides as a whole, never as a lone date or dash.
                alkupvmLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Asetukset.IsJasenmaksutAlkuJaLoppupvmVisible"));
                // Dates show as day.month.year, e.g. 5 March 2024 becomes 05.03.2024.
                alkupvmLabel.SetBinding(Label.TextProperty, new Binding("Jasenmaksu.Alkupvm", stringFormat: "{0:dd.MM.yyyy}"));

                var separatorLabel = new Label();
                separatorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Asetukset.IsJasenmaksutAlkuJaLoppupvmVisible"));
                separatorLabel.Style = GetStyle("SmallListHeader");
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
                // The status row shows only while the exemption request is being processed.
                statusLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("VapautusKasittelyssa"));
                statusLayout.Children.Add(new Label { Text = Translate("Labels.JasenmaksunTila") });
                statusLayout.Children.Add(new Label { Text = Translate("Labels.Kasittelyssa") });

                var detailsLayout = new StackLayout();
                Grid.SetColumn(detailsLayout, 1);
                detailsLayout.Children.Add(periodLayout);
                detailsLayout.Children.Add(nameLayout);
                detailsLayout.Children.Add(statusLayout);

                var grid = new Grid { Padding = new Thickness(0d, 10d) };
                // Star widths split the row 15:85, e.g. 60 and 340 units on a 400-unit-wide grid.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(85, GridUnitType.Star) });
                grid.Children.Add(iconLabel);
                grid.Children.Add(detailsLayout);

                var cardMain = new StackLayout { Style = GetStyle("CardMain") };
                cardMain.Children.Add(grid);

                // Nesting order is padding, outer, main, so each style wraps the one inside it.
                var cardOuter = new StackLayout { Style = GetStyle("CardOuter") };
                cardOuter.Children.Add(cardMain);

                var cardPadding = new StackLayout { Style = GetStyle("CardPadding") };
                cardPadding.Children.Add(cardOuter);

                return cardPadding;
            });
        }

        private Style GetStyle(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (Style)value;
            // Page resources win over application resources; a key missing from both makes the
            // indexer throw, and a non-Style value makes the cast throw.
            return (Style)Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // ProvideValue gets a null service provider, so this works only while the extension
            // reads nothing but Value.
            return (string)((IMarkupExtension)new TranslateExtension { Value = key }).ProvideValue(null);
        }
    }
}
