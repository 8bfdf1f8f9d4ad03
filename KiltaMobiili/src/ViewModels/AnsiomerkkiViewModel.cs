/*
 * Loads the AnsiomerkkiTieto items of one organisation id through AnsiomerkkiWebRepository,
 * prepares each item's icon and date text, and exposes the list, an error flag and an error
 * message as bindable properties. LoadData raises IsBusy around the request. The status of the
 * result decides whether the list is replaced, and whatever list is then held decides the error
 * state.
 */
using System.Threading.Tasks;
using KiltaMobiili.BLL;
using KiltaMobiili.ViewModels;
using KiltaMobiili.Asetukset;
using KiltaMobiili.AppComponents;
using System.Collections.ObjectModel;
using KiltaMobiili.WebApi;

namespace KiltaMobiili.ViewModels
{
    public class AnsiomerkkiViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Kept so that each LoadData call can read the token the manager holds at that moment.
        /// </summary>
        private KiltaMobiili.AppComponents.KiltaAuthenticationManager authManager;
        protected string virheviesti;
        protected bool isError;
        protected ObservableCollection<AnsiomerkkiTieto> ansiomerkit;

        #endregion
        #region Properties

        public string Virheviesti
        {
            get { return virheviesti; }
            set
            {
                virheviesti = value;
                OnPropertyChanged("Virheviesti");
            }
        }

        public bool IsError
        {
            get { return isError; }
            set
            {
                isError = value;
                OnPropertyChanged("IsError");
            }
        }

        public ObservableCollection<AnsiomerkkiTieto> Ansiomerkit
        {
            get
            {
                return ansiomerkit;
            }

            set
            {
                ansiomerkit = value;
                OnPropertyChanged("Ansiomerkit");
            }
        }

        #endregion
        #region Ctor

        public AnsiomerkkiViewModel(KiltaMobiili.AppComponents.KiltaAuthenticationManager authManager)
        {
            this.authManager = authManager;
        }

        #endregion
        #region Methods
        /// <summary>
        /// Viruksen takia pakko viedä scrollview -> listview -> AnsiomerkkiViewModel.LoadData käyttämään virtual funktiota sen sijaan että se tekisi sen suoraan.
        /// </summary>
        public virtual async System.Threading.Tasks.Task LoadData(int tahoId)
        {
            IsBusy = true;
            // The repository is created per call, so the token is read at call time and not at
            // construction.
            ApiResult<System.Collections.Generic.IEnumerable<AnsiomerkkiTieto>> ansiomerkkiResult = await new AnsiomerkkiWebRepository(Asetukset.WebApiUrl, authManager.AuthenticationToken).HaeAnsiomerkit(tahoId);
            if (ansiomerkkiResult.StatusCode == ApiResultStatusCode.Ok)
            {
                // Items are prepared in a separate collection, and Ansiomerkit is assigned only
                // after every item is set, so a bound view receives the finished list in one
                // property change.
                var merkit = new ObservableCollection<AnsiomerkkiTieto>(ansiomerkkiResult.Result);

                foreach (AnsiomerkkiTieto item in merkit)
                {
                    item.Icon = Asetukset.Tekstit.IconAnsiomerkki;
                    // The date has a two-digit day and month and a four-digit year, separated by
                    // dots. With no date the text is the Myonnetty label followed by a bare space.
                    item.MyonnettupvmTxt = Asetukset.Tekstit.Myonnetty + " " + (item.Myonnettypvm.HasValue ? item.Myonnettypvm.Value.ToString("dd.MM.yyyy") : "");
                }
                Ansiomerkit = merkit;
            }

            // This is also reached when the call fails. A list from an earlier successful load
            // stays in place, and then the error is cleared.
            if (Ansiomerkit == null || Ansiomerkit.Count == 0)
            {
                Virheviesti = Asetukset.Tekstit.EiAnsiomerkkitietojaNaytettavissa;
                IsError = true;
            }
            else
            {
                IsError = false;
            }

            IsBusy = false;
        }
        #endregion
    }
}
