/*
 * Fetches Jasenetukategoria data for the signed-in user and exposes it as a bindable collection of
 * JasenetukategoriaViewModel items. LoadData picks a single repository request from its flags and
 * records success in DataLoaded. ForceLoadData clears that flag so the next load runs again. The
 * token, TahoId and language settings are taken from the shared app context on each run.
 */
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Linq;
using KiltaMobiili.Asetukset;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Language;

namespace KiltaMobiili.ViewModels
{
    public class EdutJaAlennuksetViewModel : ViewModelBase
    {
        #region Fields

        private ObservableCollection<JasenetukategoriaViewModel> _kategoriat;
        public ObservableCollection<JasenetukategoriaViewModel> Kategoriat
        {
            get => _kategoriat;
            set
            {
                _kategoriat = value;
                OnPropertyChanged("Kategoriat");
            }
        }

        #endregion

        /// <summary>
        /// DataLoaded is cleared first so the guard in LoadData lets this call through. The flag is
        /// set again only if the request succeeds.
        /// </summary>
        public async Task ForceLoadData(bool naytaLiitonEdut, bool naytaYhdistystenEdut, bool naytaAlueellisetEdut = false, string accessToken = null, int? alue = null)
        {
            DataLoaded = false;
            await LoadData(naytaLiitonEdut, naytaYhdistystenEdut, naytaAlueellisetEdut, accessToken, alue);
        }

        public async Task LoadData(bool naytaLiitonEdut, bool naytaYhdistystenEdut, bool naytaAlueellisetEdut = false, string accessToken = null, int? alue = null)
        {
            // After one successful load, later calls do nothing until ForceLoadData is used.
            if (DataLoaded)
                return;

            IsBusy = true;
            ApiResult<IEnumerable<Jasenetukategoria>> result = null;
            // Built on every run, so the current token, TahoId and selected language are used.
            var repo = new JasenetukategoriaWebRepository(Asetukset.WebApiUrl, KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken, KiltaAppContext.KiltaAuthenticationManager.UserData.TahoId, AsetuksetBase.HaeAsetukset().KielitukiKaytossaJaseneduissa, Language.LanguageManager.SelectedLanguage.Value);

            IEnumerable<int> jasenyhdistykset = null;

            // Membership ids are fetched only for flag sets that use them. If the membership
            // result is null, jasenyhdistykset stays null and is passed on as it is.
            if (naytaYhdistystenEdut)
                jasenyhdistykset = (await DataManager.Instance.HaeKayttajanJasenyydet()).Result?.Select(x => x.JasenyhdistysId);

            // Flags are checked in priority order: the first two together, then the first alone,
            // then the second alone, then the regional flag. For example, (true, true, true) makes
            // the combined request and ignores the regional flag. A null alue is sent as 0.
            if (naytaLiitonEdut && naytaYhdistystenEdut)
                result = await repo.HaeJasenetukategoriat(jasenyhdistykset);
            else if (naytaLiitonEdut)
            {
                // A non-null accessToken changes only the first-flag-only case, to the
                // Zalberiaille request.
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
            else if (naytaAlueellisetEdut)
                result = await repo.HaeAlueellisetJasenetukategoriat(alue.GetValueOrDefault());

            // On a failed status, or with no flag set, Kategoriat keeps its previous value and the
            // load does not count as done, so the next LoadData tries again.
            if (result != null && result.StatusOk)
            {
                // Each wrapper gets this view model as its second argument. The previous
                // collection is replaced, not merged.
                Kategoriat = new ObservableCollection<JasenetukategoriaViewModel>(result.Result.Select(x => new JasenetukategoriaViewModel(x, this)));
                DataLoaded = true;
            }

            IsBusy = false;
        }
    }
}
