/*
 * Backs a feedback form. The constructor fills the sender details from the signed-in user,
 * LataaTiedot fills the recipient list once from the user's memberships and then from contacts,
 * and HandleSubmit sends the text to the selected recipient. Changing the text or the recipient
 * raises notifications for PalauteSyotetty and ButtonOpacity, which together enable and dim the
 * send button. A recipient must be selected before HandleSubmit runs, because it reads the
 * selected Id without a check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.WebApi;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace KiltaMobiili.ViewModels
{
    public class PalautelomakeViewModel : ViewModelBase
    {
        private readonly Kayttajapalaute _palaute;
        private PalautteenSaajaViewModel valittuVastaanottaja;
        private System.Collections.ObjectModel.ObservableCollection<PalautteenSaajaViewModel> vastaanottajat = new System.Collections.ObjectModel.ObservableCollection<PalautteenSaajaViewModel>();

        public PalautelomakeViewModel()
        {
            _palaute = new Kayttajapalaute();

            var taho = KiltaAppContext.KiltaAuthenticationManager.UserData;

            if (taho != null)
            {
                // Email2 is used only when Email is null; an empty Email is kept as it is.
                _palaute.LahettajaEmail = taho.Email ?? taho.Email2;
                _palaute.KayttajaId = taho.TahoId;
                _palaute.Nimi = taho.KokoNimi;
            }
        }

        public string Ohjeteksti { get; set; }

        public string Palaute
        {
            get { return _palaute.Palaute; }
            set
            {
                if (_palaute.Palaute != value)
                {
                    _palaute.Palaute = value;
                    // The text is stored in the shared feedback object that HandleSubmit sends,
                    // and the two derived properties are announced.
                    OnPropertyChanged(nameof(PalauteSyotetty));
                    OnPropertyChanged(nameof(ButtonOpacity));
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<PalautteenSaajaViewModel> Vastaanottajat
        {
            get
            {
                return vastaanottajat;
            }
            set
            {
                vastaanottajat = value;
                OnPropertyChanged(nameof(Vastaanottajat));
            }
        }
        public PalautteenSaajaViewModel ValittuVastaanottaja
        {
            get
            {
                return valittuVastaanottaja;
            }
            set
            {
                // Stores the list's own entry with the same Id, not the object passed in. The
                // value must be non-null and match an entry, or First throws. When a membership
                // and a contact share an Id, the membership wins because it was added first.
                valittuVastaanottaja = Vastaanottajat.First(x => value.Id == x.Id);
                OnPropertyChanged(nameof(ValittuVastaanottaja));
                OnPropertyChanged(nameof(PalauteSyotetty));
                OnPropertyChanged(nameof(ButtonOpacity));
            }
        }

        public bool PalauteSyotetty
        {
            get { return !string.IsNullOrWhiteSpace(Palaute) && ValittuVastaanottaja != null; }
        }

        public double ButtonOpacity
        {
            // Fully opaque when both text and recipient are present, otherwise 0.3.
            get { return PalauteSyotetty ? 1 : 0.3; }
        }

        public async Task LataaTiedot()
        {
            // DataLoaded makes this run once, so revisiting the page doesn't append duplicate
            // recipients.
            if (DataLoaded)
                return;
            IsBusy = true;

            var jasenyysResult = await DataManager.Instance.HaeKayttajanJasenyydet();

            if(jasenyysResult.StatusOk)
            {
                foreach (var jasenyys in jasenyysResult.Result)
                {
                    Vastaanottajat.Add(new PalautteenSaajaViewModel(jasenyys));
                }
            }

            // Contacts are fetched even when the membership query failed, so the list can end up
            // holding only contacts.
            var yhteystiedot = await HaeYhteystiedot();

            foreach (var yhteysHenkilo in yhteystiedot)
            {
                Vastaanottajat.Add(new PalautteenSaajaViewModel(yhteysHenkilo));
            }

            IsBusy = false;
            DataLoaded = true;
        }

        /// <summary>
        /// Virtual, so a subclass can supply contacts without the web repository. The default
        /// queries contacts for the signed-in user's TahoId.
        /// </summary>
        protected virtual async Task<IEnumerable<Yhteystieto>> HaeYhteystiedot()
        {
            var rep = new YhteystietoWebRepository(Asetukset.WebApiUrl,KiltaMobiili.AppComponents.KiltaAuthenticationManager.GetInstance().AuthenticationToken);
            return (await rep.GetAll(KiltaMobiili.AppComponents.KiltaAuthenticationManager.GetInstance().UserData.TahoId)).Result;
        }

        public async void HandleSubmit(Page page)
        {
            IsBusy = true;

            var lbls = LanguageManager.Labels;
            _palaute.SaajaId = valittuVastaanottaja.Id;

            // Without a connection nothing is sent and the form stays open. On success the page is
            // popped once the alert is closed.
            if (KiltaAppContext.NetworkHelper.IsConnectionAvailable())
            {
                var palauteRepo = new KayttajapalauteWebRepository(Asetukset.WebApiUrl, KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken);

                if (await palauteRepo.LahetaPalaute(_palaute))
                {
                    await page.DisplayAlert(lbls.TiedotLahetetty, lbls.KiitosPalautteestasi, lbls.Sulje);
                    await page.Navigation.PopAsync();
                }
                else
                {
                    await page.DisplayAlert(lbls.ToimintoEpaonnistui, LanguageManager.Messages.TapahtuiTuntematonVirhe, lbls.Sulje);
                }
            }
            else
            {
                await page.DisplayAlert(lbls.ToimintoEpaonnistui, lbls.VerkkoyhteysVaaditaan, lbls.Sulje);
            }

            IsBusy = false;
        }
    }

    public class PalautteenSaajaViewModel
    {
        public string Nimi { get; set; }
        public int Id { get; set; }

        /// <summary>
        /// Membership recipients take the member association's name and TahoId; contacts use their
        /// own Nimi and Id.
        /// </summary>
        public PalautteenSaajaViewModel(Jasenyys jasenyys)
        {
            Nimi = jasenyys.Jasenyhdistys.KokoNimi;
            Id = jasenyys.Jasenyhdistys.TahoId;
        }

        public PalautteenSaajaViewModel(Yhteystieto yhteystieto)
        {
            Nimi = yhteystieto.Nimi;
            Id = yhteystieto.Id;
        }
    }

}
