using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using KiltaMobiili.BllObjects;
using KiltaMobiili.Abstract;
using KiltaMobiili.BasePages;
using KiltaMobiili.Language;

namespace KiltaMobiili.Views.Jasenmaksut {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JasenmaksutAmmattiliitto : BaseContentPage {

		public JasenmaksutAmmattiliitto () {
			
			InitializeComponent();
			// The cast throws if the resource key is missing or holds something other than a
			// Color.
			BackgroundColor = (Color)Application.Current.Resources["ChatListBackgroundColor"];
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Set on every appearance, not once in the constructor, so returning to this page
            // restores the task bar thickness.
            App.MainNavigation.TaskBarThinkness = ThicknessSize.RunningMode;
        }

        private DataTemplate CreateNoPaymentsTemplate()
        {
            // The factory runs each time the template is realised, so every use gets its own fresh
            // layout and labels with freshly translated texts.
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

        private static string Translate(string key)
        {
            var extension = new TranslateExtension { Value = key };
            // ProvideValue is called with a null service provider, so the extension must resolve
            // the key without any XAML context; the result is cast to string.
            return (string)((IMarkupExtension)extension).ProvideValue(null);
        }
    }
}
