using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using KiltaMobiili.CustomControls;
using KiltaMobiili.Views.Converters;
using KiltaMobiili.Language;
using KiltaMobiili.BasePages;
namespace KiltaMobiili.Views.Jasenmaksut
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JasenmaksutAmmattiliitto : BaseContentPage
    {
        private JasenmaksutAmmattiliitto MaksutPage;
        private Grid activityOverlay;
        private ActivityIndicator activityIndicator;

        public JasenmaksutAmmattiliitto()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MaksutPage must be assigned before any binding below uses it as its source.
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

            var virheNakyma = new DataTemplate();
            ((IDataTemplate)virheNakyma).LoadTemplate = new ErrorEmptyViewTemplate { parentValues = new object[] { virheNakyma, resurssit, this }, root = this }.LoadDataTemplate;
            resurssit.Add("ErrorEmptyView", virheNakyma);

            var eiLoytynytNakyma = new DataTemplate();
            ((IDataTemplate)eiLoytynytNakyma).LoadTemplate = new NothingFoundEmptyViewTemplate { parentValues = new object[] { eiLoytynytNakyma, resurssit, this }, root = this }.LoadDataTemplate;
            resurssit.Add("NothingFoundEmptyView", eiLoytynytNakyma);

            resurssit.Add("TemplateSelector", new EmptyViewTemplateSelector
            {
                EmptyTemplate = eiLoytynytNakyma,
                ErrorTemplate = virheNakyma,
                LoadingTemplate = (DataTemplate)HaeSovelluksenResurssi("LoadingView")
            });

            var jasenmaksuNakyma = new DataTemplate();
            ((IDataTemplate)jasenmaksuNakyma).LoadTemplate = new JasenmaksuItemTemplate { parentValues = new object[] { jasenmaksuNakyma, resurssit, this }, root = this }.LoadDataTemplate;
            resurssit.Add("Jasenmaksu", jasenmaksuNakyma);

            var vapautusNakyma = new DataTemplate();
            ((IDataTemplate)vapautusNakyma).LoadTemplate = new MaksuVapautusItemTemplate { parentValues = new object[] { vapautusNakyma, resurssit, this }, root = this }.LoadDataTemplate;
            resurssit.Add("MaksuVapautus", vapautusNakyma);

            var jasenmaksuValitsin = new JasenmaksuTemplateSelector
            {
                JasenmaksuTemplate = jasenmaksuNakyma,
                MaksuvapautusTemplate = vapautusNakyma
            };
            resurssit.Add("JasenmaksuTemplateSelector", jasenmaksuValitsin);

            Title = Kaanna("Labels.Jasenmaksut");
            SetBinding(BackgroundColorProperty, "Asetukset.Tyyli.KorttinakymanTaustavari");
            SetBinding(IconImageSourceProperty, "Asetukset.TabKuvakeJasenmaksut");

            var seliteOtsikko = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 30
            };
            seliteOtsikko.SetBinding(Label.TextProperty, new Binding("Asetukset.Tekstit.JasenmaksutSelite", source: MaksutPage));

            var seliteTeksti = new Label
            {
                Style = (Style)HaeSovelluksenResurssi("BasicText")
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
                Text = Kaanna("Messages.SiirryJasenmaksulaskuriin")
            };
            laskuriNappi.Clicked += Handle_SiirryLaskuriin_Clicked;

            var vapautusNappi = new Button
            {
                Padding = new Thickness(10, 0),
                Text = Kaanna("Messages.SiirryJasenmaksuvapaukseen")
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
                Style = (Style)HaeSovelluksenResurssi("MainLayout")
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

        private static string Kaanna(string avain)
        {
            return (string)((IMarkupExtension)new TranslateExtension { Value = avain }).ProvideValue(null);
        }

        private static object HaeSovelluksenResurssi(string avain)
        {
            // The indexer throws if the key is missing from the app-level resources.
            return Application.Current.Resources[avain];
        }

        private async void Handle_SiirryLaskuriin_Clicked(object sender, EventArgs e)
        {
            // Pops this page before opening the calculator, so the calculator replaces this page
            // on the stack instead of being pushed on top of it.
            await Navigation.PopAsync();
            await KiltaMobiili.Navigaatio.SiirryLaskuriin(BLL.MaksujenTyyppi.NORMAALI);
            
        }

        private async void Handle_SiirryVapautuksiin_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
            // Uses the same calculator as the fee button, opened in exemption mode instead of
            // normal mode.
            await KiltaMobiili.Navigaatio.SiirryLaskuriin(BLL.MaksujenTyyppi.VAPAUTUS);

        }

    }
}
