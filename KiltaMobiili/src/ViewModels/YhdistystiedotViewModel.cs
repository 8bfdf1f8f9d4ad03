/*
 * Loads the member's memberships, the roles of their associations and, when enabled, the
 * association logos, and combines them into Jasenyydet for the page. HaeTiedot raises IsBusy
 * around the loads and builds the list only when both the memberships and the roles came back. It
 * then sets IsError and Virheviesti from whether the list is null or empty.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.WebApi;

namespace KiltaMobiili.ViewModels
{
    /// <summary>
    /// The member's associations: each membership with the roles held in its association and,
    /// when logos come from the service, the association's logo.
    /// </summary>
    public class YhdistystiedotViewModel : ViewModelBase
    {
        private readonly KiltaAuthenticationManager _authManager;
        private ObservableCollection<JasenyysModelExtension> _jasenyydet;
        private bool _isError;
        private string _virheviesti;

        public YhdistystiedotViewModel(KiltaAuthenticationManager authManager)
        {
            _authManager = authManager;
        }

        /// <summary>
        /// Null until a load has succeeded.
        /// </summary>
        public ObservableCollection<JasenyysModelExtension> Jasenyydet
        {
            get { return _jasenyydet; }
            set
            {
                _jasenyydet = value;
                OnPropertyChanged("Jasenyydet");
            }
        }

        public bool IsError
        {
            get { return _isError; }
            set
            {
                _isError = value;
                OnPropertyChanged("IsError");
            }
        }

        public string Virheviesti
        {
            get { return _virheviesti; }
            set
            {
                _virheviesti = value;
                OnPropertyChanged("Virheviesti");
            }
        }

        public async Task HaeTiedot()
        {
            IsBusy = true;
            // The member's own TahoId is the key for the roles and logos requests.
            int tahoId = _authManager.UserData.TahoId;
            // Memberships come through DataManager, while roles and logos come from the web API
            // with the current token. The requests run one after another, not in parallel.
            ApiResult<IEnumerable<Jasenyys>> jasenyysResult = await DataManager.Instance.HaeKayttajanJasenyydet();
            ApiResult<IEnumerable<Rooli>> rooliResult = await new RooliWebRepository(Asetukset.WebApiUrl, _authManager.AuthenticationToken).GetAll(tahoId);

            // The logos come in the order of the memberships, so each membership takes the logo
            // at its own position.
            List<Yhdistyskuva> logot = new List<Yhdistyskuva>();
            if (Asetukset.YhdistysLogotRESTKaytossa)
            {
                // When the setting is off, this call is skipped and the list stays empty, so every
                // membership gets a null logo.
                logot = (await new YhdistyskuvaWebRepository(Asetukset.WebApiUrl, _authManager.AuthenticationToken).GetAll(tahoId)).Result.ToList();
            }

            // If either call failed, Jasenyydet keeps its previous value, which is null until a
            // load has succeeded.
            if (jasenyysResult.StatusOk && rooliResult.StatusOk)
            {
                // Each membership gets the roles whose OrganisaatioId equals its JasenyhdistysId.
                // For example, with three memberships and two logos, the third membership gets
                // null from ElementAtOrDefault.
                Jasenyydet = new ObservableCollection<JasenyysModelExtension>(jasenyysResult.Result.Select((jasenyys, i) => new JasenyysModelExtension(jasenyys)
                {
                    Roolit = new ObservableCollection<Rooli>(rooliResult.Result.Where(x => x.OrganisaatioId == jasenyys.JasenyhdistysId)),
                    Yhdistyskuva = logot.ElementAtOrDefault(i)
                }));
            }
            // An empty list also counts as an error, so the page shows the not-available message.
            // After a failed reload, a previously loaded list is kept and IsError stays false.
            IsError = Jasenyydet == null || Jasenyydet.Count == 0;
            Virheviesti = IsError ? LanguageManager.Messages.TietojaEiSaatavilla : null;
            IsBusy = false;
        }
    }
}
