/*
 * A contact-list page: the full constructor fetches the contact handler from the dependency
 * service and builds the view model. Every time the page appears, it loads the data with the
 * jasenyhdistykset flag and that handler. While the page is on screen, the handler's added
 * callback shows a confirmation alert.
 */
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BasePages;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using Plugin.Calendars;
using Plugin.Calendars.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YhteystietoLista : BaseContentPage
    {
        protected YhteystietoListaViewModel viewModel;
        public IContactHandler contactHandler;

        protected bool jasenyhdistykset = false;
        protected bool useOrderByComparator;
        
        /// <summary>
        /// Only builds the XAML; the view model and handler stay unset unless the other constructor
        /// runs.
        /// </summary>
        public YhteystietoLista()
        {
            InitializeComponent();
        }

        /// <param name="yhteystiedotHaettuNolla">Text shown when no contacts are found; null uses the settings' text.</param>
        public YhteystietoLista(string title, bool jasenyhdistykset, string yhteystiedotHaettuNolla = null, bool useOrderByComparator = false) : this()
        {
            Title = title;
            this.jasenyhdistykset = jasenyhdistykset;
            this.useOrderByComparator = useOrderByComparator;
            contactHandler = DependencyService.Get<IContactHandler>();
            // Subclasses can override CreateViewModel, but the cast requires the result to be a
            // YhteystietoListaViewModel.
            viewModel = (YhteystietoListaViewModel)CreateViewModel();
            viewModel.DataCountZeroText = yhteystiedotHaettuNolla ?? Asetukset.Tekstit.YhteystiedotHaettuNolla;
            BindingContext = viewModel;
        }

        protected virtual ViewModelBase CreateViewModel()
        {
            return new YhteystietoListaViewModel(KiltaAuthenticationManager);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The page on screen answers the handler's "contact added" callback.
            if (contactHandler != null)
                contactHandler.ContactAdded = async () => await ContactHandler_ContactAdded();
            // This runs on every appearance, so returning to the page reloads the list.
            this.viewModel.LoadData(jasenyhdistykset, contactHandler);
        }

        public async Task ContactHandler_ContactAdded()
        {
            // The message depends on ContactExisted: an updated contact if it was true, a newly
            // added one otherwise.
            await DisplayAlert(LanguageManager.Messages.ToimintoSuoritettu, contactHandler.ContactExisted ? LanguageManager.Messages.PaivitettiinYhteystieto : LanguageManager.Messages.LisattiinYhteystieto, LanguageManager.Labels.Ok);
        }
    }
}
