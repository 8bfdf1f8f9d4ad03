/*
 * A page for confirming or cancelling the current user's registration for one event. The
 * constructor takes an existing registration or builds a new one. On each appearance the page
 * shows event and user details and binds the registration to the XAML. Both buttons save through
 * Tallenna, which posts to the web API and reports the result in a label.
 */
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TapahtumailmoittautuminenEdit : BasePages.BaseContentPage
    {
        private Tapahtuma tapahtuma;
        private Tapahtumailmoittautuminen ilmoittautuminen;
        public TapahtumailmoittautuminenEdit(Tapahtuma tapahtuma, Tapahtumailmoittautuminen ilmoittautuminen)
        {
            // The event is stored first because the else branch below reads this.tapahtuma.Id.
            this.tapahtuma = tapahtuma;
            InitializeComponent();
            btnVahvista.Clicked += btnVahvista_Clicked;
            btnPeruIlmoittautuminen.Clicked += btnPeruIlmoittautuminen_Clicked;
            if (ilmoittautuminen != null)
            {
                this.ilmoittautuminen = ilmoittautuminen;
            }
            else
            {
                // With no existing registration, a new one is built for the logged-in user and
                // this event, and cancelling is hidden because there is nothing to cancel.
                this.ilmoittautuminen = new Tapahtumailmoittautuminen
                {
                    HenkiloId = KiltaAuthenticationManager.UserData.TahoId,
                    TilaisuusId = this.tapahtuma.Id,
                    OsallistujatyyppiId = 2
                };
                btnPeruIlmoittautuminen.IsVisible = false;
            }
            
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            TaytaTiedot();
        }

        private void TaytaTiedot()
        {
            lblTapahtuma.Text = tapahtuma.Otsikko;
            lblNimi.Text = KiltaAuthenticationManager.UserData.KokoNimi;
            // XAML bindings edit this same object, so user changes are included in what Tallenna
            // saves.
            this.BindingContext = ilmoittautuminen;
        }

        private async Task Tallenna()
        {
            // The label is made visible before any branch so every outcome message shows.
            lblVahvistusilmoitus.IsVisible = true;

            if (!NetworkHelper.IsConnectionAvailable())
            {
                lblVahvistusilmoitus.Text = "Ilmoittautumista ei voida vahvistaa, koska verkkoyhteyttä ei ole käytettävissä.";
            }
            else
            {
                var repo = new TapahtumailmoittautuminenWebRepository(Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken);
                // This is restamped on every save, including a cancellation, so it always holds
                // the latest save time.
                ilmoittautuminen.Ilmoittautunut = DateTime.Now;
                // On failure, the timestamps changed above stay on the object.
                if ((await repo.Save(ilmoittautuminen)).StatusOk)
                {
                    lblVahvistusilmoitus.Text = "Ilmoittautumisen tiedot on vahvistettu.";
                }
                else
                {
                    lblVahvistusilmoitus.Text = "Ilmoittautumisen vahvistaminen epäonnistui.";
                }
            }
        }

        private async void btnPeruIlmoittautuminen_Clicked(object sender, EventArgs e)
        {
            // DisplayAlert returns true only for the accept button, so Perunut is set and saved
            // only after confirmation.
            if (await DisplayAlert("Varmista valinta", "Halutako varmasti peruuttaa ilmoittautumisesi?", "Vahvista", "Palaa"))
            {
                ilmoittautuminen.Perunut = DateTime.Now;
                await Tallenna();
            }
        }

        private async void btnVahvista_Clicked(object sender, EventArgs e)
        {
            await Tallenna();
        }
    }
}
