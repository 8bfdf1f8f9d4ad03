using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.CustomControls;
using KiltaMobiili.ViewModels;
using KiltaMobiili.Views.Converters;
using Xamarin.Forms;

namespace KiltaMobiili.Views
{
    public partial class Yhdistystiedot : BaseContentPage
    {
        private BaseContentPage YhdistystiedotPage;
        private StackLayoutList JasenyydetCollection;
        private StackLayout ExtraContent;

        public YhdistystiedotViewModel YhdistystiedotViewModel { get; set; }
        
        public Yhdistystiedot(TahoViewModel tahoViewModel)
        {
            InitializeComponent();
            
            if (KiltaAuthenticationManager.UserIsAuthenticated)
                YhdistystiedotViewModel = new YhdistystiedotViewModel(KiltaAuthenticationManager);

            // Set after the view model is created so the bindings, whose paths start from this
            // page's own properties, see it.
            BindingContext = this;
        }

        protected override void OnAppearing()
        {
            // This is null if the user was not authenticated when the page was built, so no data
            // loads then.
            YhdistystiedotViewModel?.HaeTiedot();
        }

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

            SetBinding(TitleProperty, "Asetukset.Tekstit.JasenyhdistyksetOtsikko");
            SetBinding(IconImageSourceProperty, "Asetukset.TabKuvakeYhdistys");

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
    }
}
