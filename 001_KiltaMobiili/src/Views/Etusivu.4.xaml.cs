//HintPath:obj\Release\Views\Etusivu.xaml.cs
using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.CustomControls;
using KiltaMobiili.Helpers;
using KiltaMobiili.Interfaces;
using Plugin.Calendars;
using Plugin.Calendars.Abstractions;
using Xamarin.Forms;

namespace KiltaMobiili.Views
{
    public partial class Etusivu : BaseContentPage
    {
        private DataTemplate CreateMenuItemTemplate()
        {
            // The factory runs once for each item the template creates, so each menu row gets its
            // own views and bindings.
            return new DataTemplate(() =>
            {
                var itemLayout = new StackLayout
                {
                    Padding = new Thickness(10, 5, 5, 10),
                    Orientation = StackOrientation.Horizontal,
                    Style = (Style)FindResource("MainMenuItem")
                };

                var iconLayout = new StackLayout
                {
                    Margin = new Thickness(0, 6, 0, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Start,
                    WidthRequest = 40
                };

                var iconLabel = new CustomLabel
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    Style = (Style)FindResource("BasicIcon"),
                    VerticalTextAlignment = TextAlignment.Center,
                    WidthRequest = 40
                };
                iconLabel.SetBinding(Label.TextProperty, "Kuvake");
                iconLayout.Children.Add(iconLabel);
                itemLayout.Children.Add(iconLayout);

                var contentLayout = new StackLayout
                {
                    Padding = new Thickness(5, 5, 5, 5),
                    Spacing = 1
                };

                var titleLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                var titleLabel = new Label();
                // The title style comes from the item's data rather than a fixed resource, so each
                // entry can be styled on its own.
                titleLabel.SetBinding(VisualElement.StyleProperty, "MainMenuItemStyle");
                titleLabel.SetBinding(Label.TextProperty, "Otsikko");
                titleLayout.Children.Add(titleLabel);

                var titleIconLabel = new CustomLabel
                {
                    FontAttributes = FontAttributes.None,
                    FontSize = Device.GetNamedSize(NamedSize.Default, typeof(CustomLabel)),
                    Style = (Style)FindResource("BasicIcon")
                };
                titleIconLabel.SetBinding(Label.TextProperty, "OtsikkoIcon");
                titleLayout.Children.Add(titleIconLabel);

                var notificationLabel = new Label
                {
                    Style = (Style)FindResource("MainMenuNotification")
                };
                notificationLabel.SetBinding(Label.TextProperty, "Notification");
                titleLayout.Children.Add(notificationLabel);
                contentLayout.Children.Add(titleLayout);

                // The minimum height keeps the description row present even when Kuvaus is empty.
                var descriptionLayout = new StackLayout
                {
                    MinimumHeightRequest = 20
                };

                var descriptionLabel = new AnimatedLabel();
                descriptionLabel.SetBinding(AnimatedLabel.AnimatedTextProperty, "Kuvaus");
                // The description animates only while VaihtuvaTeksti is false; the inverted
                // binding sets AnimationDisabled to true when VaihtuvaTeksti is true, so changing
                // text is shown without the scroll.
                descriptionLabel.SetBinding(AnimatedLabel.AnimationDisabledProperty,
                    new Binding("VaihtuvaTeksti", converter: (IValueConverter)FindResource("InvertBooleanConverter")));
                descriptionLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(AnimatedLabel));
                // Binds through a nested path; if Asetukset or Tyyli is null the binding keeps the
                // label's default color.
                descriptionLabel.SetBinding(Label.TextColorProperty, "Asetukset.Tyyli.MainMenuTekstivari");
                descriptionLayout.Children.Add(descriptionLabel);
                contentLayout.Children.Add(descriptionLayout);

                itemLayout.Children.Add(contentLayout);
                return itemLayout;
            });
        }

        /// <summary>
        /// Looks up a resource on this page first, then in the application, so a page-level entry
        /// with the same key overrides the application one. Returns null when neither has the key.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
