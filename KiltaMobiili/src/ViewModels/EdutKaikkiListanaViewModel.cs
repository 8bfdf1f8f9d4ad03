/*
 * Loads Jasenetukategoria data in the same way as the category view model, but flattens every
 * category's Palveluntarjoajat into one list. EiEtuja is raised when the request fails or when no
 * request is made. The token and TahoId come from KiltaAuthenticationManager.GetInstance(null).
 * LoadData runs once per instance, because DataLoaded is set at the end whether or not the request
 * succeeded, so a failed load is not retried.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


namespace KiltaMobiili.ViewModels
{
    public class EdutKaikkiListanaViewModel : ViewModelBase
    {

        #region Fields
        /// <summary>
        /// The backing members are private auto-properties, and the public wrappers add the change
        /// notifications.
        /// </summary>
        private ObservableCollection<PalveluntarjoajaViewModel> kaikkiEdut { get; set; }
        private bool eiEtuja { get; set; }

        #endregion
        #region Properties

        public bool EiEtuja
        {
            get { return eiEtuja; }
            set { eiEtuja = value; OnPropertyChanged("EiEtuja"); }
        }
        public ObservableCollection<PalveluntarjoajaViewModel> KaikkiEdut
        {
            get { return kaikkiEdut; }
            set
            {
                kaikkiEdut = value; OnPropertyChanged("KaikkiEdut");
            }
        }

        public EdutKaikkiListanaViewModel()
        {
            // Started empty so LoadData can append to it without a null check, and so a bound list
            // has a collection before any data arrives.
            KaikkiEdut = new ObservableCollection<PalveluntarjoajaViewModel>();
        }
        #endregion

        /// <summary>
        /// Async void, so callers cannot await it. Progress shows only through IsBusy and the
        /// notifying properties.
        /// </summary>
        public async void LoadData(bool naytaLiitonEdut, bool naytaYhdistystenEdut, string accessToken = null)
        {
            // No member of this class clears DataLoaded, so this guard stops every call after the
            // first.
            if (DataLoaded)
                return;

            IsBusy = true;
            ApiResult<IEnumerable<Jasenetukategoria>> result = null;
            var repo = new JasenetukategoriaWebRepository(Asetukset.WebApiUrl, KiltaAuthenticationManager.GetInstance(null).AuthenticationToken, KiltaAuthenticationManager.GetInstance(null).UserData.TahoId, Asetukset.KielitukiKaytossaJaseneduissa, Language.LanguageManager.SelectedLanguage.Value);

            IEnumerable<int> jasenyhdistykset = null;

            if (naytaYhdistystenEdut)
                jasenyhdistykset = (await DataManager.Instance.HaeKayttajanJasenyydet()).Result?.Select(x => x.JasenyhdistysId);

            // The flags follow the same priority as in the category load, and a non-null
            // accessToken changes only the first-flag-only request. There is no regional branch.
            if (naytaLiitonEdut && naytaYhdistystenEdut)
                result = await repo.HaeJasenetukategoriat(jasenyhdistykset);
            else if (naytaLiitonEdut)
            {
                if (accessToken != null)
                {
                    result = await repo.HaeJasenetukategoriatZalberiaille(accessToken);
                }
                else
                {
                    result = await repo.HaeLiitonJasenetukategoriat();
                }
            }
            else if (naytaYhdistystenEdut)
                result = await repo.HaeYhdistystenJasenetukategoriat(jasenyhdistykset);

            // With neither flag set no request is made, and the list shows as having no benefits.
            if (result != null && result.StatusOk)
            {
                // A successful but empty result adds nothing and leaves EiEtuja false, so the list
                // is empty without the flag being raised.
                if (result.Result.Any())
                {
                    // Categories are walked in order and their entries appended one by one. For
                    // example, categories holding 2 and 3 entries add 5 items, each raising its
                    // own collection change.
                    var kategoriat = result.Result.Select(x => new JasenetukategoriaViewModel(x, this));
                    foreach (var kategoria in kategoriat)
                    {
                        foreach (var pal in kategoria.Palveluntarjoajat)
                        {
                            KaikkiEdut.Add(pal);
                        }
                    }
                }
            }
            else
            {
                EiEtuja = true;
            }

            // This is set even after a failure, so that failure is kept for the life of the
            // instance.
            DataLoaded = true;
            IsBusy = false;
        }
    }
}
