/*
 * Manages the member's subscriptions by code: it loads the list, subscribes with a typed code and
 * removes an entry, each through a web repository call that toggles IsBusy. IsLoaded starts false
 * and turns true after the first load attempt. From then on a null list means the load failed and
 * an empty one means there are none. The flag properties are derived from IsLoaded and Tilaukset
 * on each read, so every method that changes either one raises their notifications itself.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace KiltaMobiili.ViewModels
{
    public class TilaaKyselyTaiViestiViewModel : ViewModelBase
    {
        private ObservableCollection<Tilauskoodi> tilaukset;
        private bool voikoTilata;

        /// <summary>
        /// Assigning a list renotifies the two count flags, since both read this collection.
        /// </summary>
        public ObservableCollection<Tilauskoodi> Tilaukset
        {
            get => tilaukset;
            set
            {
                tilaukset = value;
                OnPropertyChanged(nameof(Tilaukset));
                OnPropertyChanged(nameof(EiTilauksia));
                OnPropertyChanged(nameof(OnkoTilauksia));
            }
        }

        public string KoodiFieldText { get; set; }

        /// <summary>
        /// Also renotifies the opacity, which is derived from this flag.
        /// </summary>
        public bool VoikoTilata
        {
            get => voikoTilata;
            set
            {
                voikoTilata = value;
                OnPropertyChanged(nameof(VoikoTilata));
                OnPropertyChanged(nameof(VoikoTilataOpacity));
            }
        }

        /// <summary>
        /// Has no notifying setter, so LataaTilaukset raises the dependent flags by hand after
        /// setting it.
        /// </summary>
        public bool IsLoaded { get; set; }

        /// <summary>
        /// Full opacity when subscribing is allowed, and 0.3 otherwise.
        /// </summary>
        public double VoikoTilataOpacity => VoikoTilata ? 1 : 0.3;

        public bool EiTilauksia => IsLoaded && Tilaukset != null && Tilaukset.Count == 0;

        public bool OnkoTilauksia => IsLoaded && Tilaukset != null && Tilaukset.Count > 0;

        /// <summary>
        /// Before the first load all four flags are false. After it, LatausOk and LatausFailed are
        /// always opposites.
        /// </summary>
        public bool LatausOk => IsLoaded && Tilaukset != null;

        public bool LatausFailed => IsLoaded && Tilaukset == null;

        public TilaaKyselyTaiViestiViewModel()
        {
            IsLoaded = false;
        }

        public async void LataaTilaukset()
        {
            IsBusy = true;
            var requester = new TilauksetWebRepository(this.Asetukset.WebApiUrl, KiltaAuthenticationManager.GetInstance(this.Asetukset.WebApiUrl).AuthenticationToken);
            var response = await requester.GetAll(KiltaAppContext.Current.KiltaAuthenticationManager.UserData.TahoId);
            IsLoaded = true;
            IsBusy = false;
            // On failure Tilaukset keeps its previous value. On a first load that value is null,
            // so LatausFailed turns true. After an earlier success the older list stays, so
            // LatausOk stays true.
            if (response.StatusOk)
            {
                Tilaukset = new ObservableCollection<Tilauskoodi>(response.Result);
            }

            OnPropertyChanged(nameof(LatausOk));
            OnPropertyChanged(nameof(LatausFailed));
            OnPropertyChanged(nameof(OnkoTilauksia));
            OnPropertyChanged(nameof(EiTilauksia));
        }

        public async Task<ApiResultStatusCode> Tilaa(string code)
        {
            // A blank or whitespace-only code returns MalformedStatement at once, without a
            // network call.
            if (string.IsNullOrWhiteSpace(code))
            {
                return ApiResultStatusCode.MalformedStatement;

            }
            IsBusy = true;
            var requester = new TilauksetWebRepository(this.Asetukset.WebApiUrl, KiltaAuthenticationManager.GetInstance(this.Asetukset.WebApiUrl).AuthenticationToken);
            // Leading and trailing spaces are trimmed before the code is sent.
            var response = await requester.Tilaa(code.Trim(), KiltaAuthenticationManager.GetInstance(this.Asetukset.WebApiUrl).UserData.TahoId);
            IsBusy = false;
            if (response.StatusOk)
            {
                // Without a loaded list, the new subscription starts one.
                (Tilaukset ?? (Tilaukset = new ObservableCollection<Tilauskoodi>())).Add(response.Result);
                OnPropertyChanged(nameof(LatausOk));
                OnPropertyChanged(nameof(LatausFailed));
                OnPropertyChanged(nameof(OnkoTilauksia));
                OnPropertyChanged(nameof(EiTilauksia));
            }
            // The caller gets the server's status code to choose its own message, and the list
            // changes only on success.
            return response.StatusCode;
        }

        public async Task<bool> PoistaTilaus(Tilauskoodi koodi)
        {
            IsBusy = true;
            var requester = new TilauksetWebRepository(this.Asetukset.WebApiUrl, KiltaAuthenticationManager.GetInstance(this.Asetukset.WebApiUrl).AuthenticationToken);
            bool response = await requester.Poista(koodi.Id, KiltaAppContext.Current.KiltaAuthenticationManager.UserData.TahoId);

            // The local list changes only after the server confirms the removal, so a failed call
            // leaves the row shown.
            if (response)
            {
                Tilaukset.Remove(koodi);
                OnPropertyChanged(nameof(OnkoTilauksia));
                OnPropertyChanged(nameof(EiTilauksia));
            }

            IsBusy = false;
            return response;
        }
    }
}
