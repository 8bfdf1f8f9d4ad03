using KiltaMobiili.BasePages;
using KiltaMobiili.Language;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views.Jasenmaksut
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JasenmaksutAmmattiliitto : BaseContentPage
    {
        private static DataTemplate CreateJasenmaksutEiSaatavillaTemplate()
        {
            // The factory runs each time the template is instantiated, so every use gets new
            // labels with translations looked up at that moment.
            return new DataTemplate(() =>
            {
                var firstLevel = new StackLayout();

                var label = new Label();
                // Thickness order is left, top, right, bottom: 65 pushes the notice well below the
                // top, and the margin-less second label sits directly beneath it.
                label.Margin = new Thickness(10, 65, 10, 10);
                label.FontAttributes = FontAttributes.Bold;
                label.FontSize = 18;
                label.HorizontalOptions = LayoutOptions.Fill;
                label.HorizontalTextAlignment = TextAlignment.Center;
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

        private static string Translate(string key)
        {
            var translateExtension = new TranslateExtension();
            translateExtension.Value = key;
            // A non-string result would throw InvalidCastException here.
            return (string)((IMarkupExtension)translateExtension).ProvideValue(null);
        }
    }
}
