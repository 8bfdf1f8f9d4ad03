/*
 * A browser for materials. Tapping a kind or a sub-kind pushes a new page of this same type for
 * its children, and tapping a material opens its link in the browser or downloads its file and
 * hands it to a viewer. The first page makes its own view model, while sub-pages get one built
 * from the tapped item. LataaMateriaalit runs on each appearance. The field holding the latest
 * download's repository lets OnDisappearing cancel a download that is still running.
 */
using System;
using System.Threading.Tasks;
using KiltaMobiili.BLL;
using KiltaMobiili.BasePages;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using KT.Utils.Mobile;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views {
    public partial class Materiaalit : BaseContentPage {

        /// <summary>
        /// Null until the first file tap, and replaced at each download, so only the latest
        /// download can be cancelled.
        /// </summary>
        private TiedostoWebRepository tiedostoWebRepository;

        /// <summary>
        /// Fragmentti, joka esittää sivun.
        /// </summary>
        public MateriaalitViewModel MateriaalitViewModel { get; set; }

        /// <summary>
        /// Konstruktori.
        /// </summary>
        public Materiaalit(MateriaalitViewModel viewModel = null) {
            InitializeComponent();

            MateriaalitViewModel = viewModel ?? new MateriaalitViewModel();
            BindingContext = MateriaalitViewModel;
        }

        protected override void OnAppearing() {
            base.OnAppearing();

            MateriaalitViewModel.LataaMateriaalit();
        }

        protected override void OnDisappearing() {
            base.OnDisappearing();

            // A cancelled download comes back with Data null, so Handle_Tapped then takes its
            // error branch and shows the error alert.
            if (tiedostoWebRepository != null) {
                tiedostoWebRepository.CancelDownload();
            }
        }

        private async void Handle_Tapped(object sender, ItemTappedEventArgs e) {
            MateriaaliViewModel item = e.Item as MateriaaliViewModel;

            if (item.Root is Materiaalilaji) {
                Materiaalilaji lajinMateriaalit = item.Root as Materiaalilaji;
                await Navigation.PushAsync(new Materiaalit(new MateriaalitViewModel(lajinMateriaalit.Alilajit, lajinMateriaalit.Nimi)));
            } else if (item.Root is Materiaalialilaji) {
                Materiaalialilaji lajinMateriaalit = item.Root as Materiaalialilaji;
                await Navigation.PushAsync(new Materiaalit(new MateriaalitViewModel(lajinMateriaalit.Materiaalit, lajinMateriaalit.Nimi)));
            } else if (item.Root is Materiaali) {
                Materiaali materiaali = item.Root as Materiaali;
                // A link wins over a file: a material that has Linkki is never downloaded.
                if (!String.IsNullOrEmpty(materiaali.Linkki)) {
                    await Browser.OpenAsync(new Uri(WebUtils.FormatUrl(materiaali.Linkki, true)));
                } else {
                    MateriaalitViewModel.IsBusy = true;

                    // IsBusy was set just above, so this early return has to clear it again.
                    if (materiaali.MimeType == null) {
                        MateriaalitViewModel.IsBusy = false;
                        return;
                    }

                    // A new repository per download brings a new cancellation source. Keeping it
                    // in the field lets OnDisappearing cancel this download.
                    tiedostoWebRepository = new TiedostoWebRepository(this.Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken);
                    ResourceFile file = await tiedostoWebRepository.GetFile(materiaali, true);
                    if (file.Data != null) {
                        if (!FileUtility.ViewFile(file)) {
                            String prompt = String.Format(LanguageManager.Messages.EiSovellustaMimelle, FileUtility.GetFileExtension(file.Filename));
                            // DisplayAlert returns true for its accept button, here Labels.En, so
                            // the store opens only when the AvaaKauppa button is chosen.
                            if (!await DisplayAlert(LanguageManager.Labels.Huomio, prompt, LanguageManager.Labels.En, LanguageManager.Labels.AvaaKauppa)) {
                                FileUtility.LaunchStore(FileUtility.GetFileExtension(file.Filename));
                                await Task.Delay(2000);
                            }
                        } else {
                            // Keeps the busy indicator on for two seconds after the viewer is
                            // launched.
                            await Task.Delay(2000);
                        }
                        MateriaalitViewModel.IsBusy = false;
                    } else {
                        await DisplayAlert(LanguageManager.Labels.Virhe, LanguageManager.Messages.TapahtuiTuntematonVirhe, LanguageManager.Labels.Ok);
                        MateriaalitViewModel.IsBusy = false;
                    }
                }
            }
        }
    }
}
