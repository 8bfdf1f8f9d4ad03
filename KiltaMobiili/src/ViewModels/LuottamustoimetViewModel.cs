/*
 * Loads the Luottamustoimi records for the signed-in user's TahoId from the web API into a
 * bindable collection. It also sets flags and a message the page uses when there is nothing to
 * list. HaeLuottamustoimet takes the API URL from the injected settings and the token and TahoId
 * from the authentication manager.
 */
using KiltaMobiili.Language;
using KiltaMobiili.Asetukset;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace KiltaMobiili.ViewModels
{
    public class LuottamustoimetViewModel : ViewModelBase
    {
        private AsetuksetBase _asetukset;

        private KiltaAuthenticationManager _authManager;

        private bool _dataNotAvailable;

        private bool _dataCountZero;

        protected string virheviesti;

        protected bool isError;

        public LuottamustoimetViewModel(AsetuksetBase asetukset, KiltaAuthenticationManager authManager)
        {
            _asetukset = asetukset;
            _authManager = authManager;

            // Created once and only added to, so the page can bind to the same instance before
            // loading finishes.
            Luottamustoimet = new ObservableCollection<Luottamustoimi>();
        }

        public string Title => LanguageManager.Labels.Luottamustoimet;

        public bool DataNotAvailable
        {
            get { return _dataNotAvailable; }
            set
            {
                _dataNotAvailable = value;
                OnPropertyChanged("DataNotAvailable");
            }
        }

        public bool DataCountZero
        {
            get { return _dataCountZero; }
            set
            {
                _dataCountZero = value;
                OnPropertyChanged("DataCountZero");
            }
        }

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

        public ObservableCollection<Luottamustoimi> Luottamustoimet { get; private set; }

        /// <summary>
        /// Results are appended to the existing collection. DataCountZero and DataNotAvailable are
        /// only ever set to true here; only IsError is reset at the start.
        /// </summary>
        public async Task HaeLuottamustoimet()
        {
            IsBusy = true;
            IsError = false;
            
                var luottamustoimetResult = await new LuottamustoimiWebRepository(_asetukset.WebApiUrl, _authManager.AuthenticationToken)
                                            .GetAll(_authManager.UserData.TahoId);

                if (luottamustoimetResult.StatusOk)
                {
                    // An empty but successful result is treated as an error with the same text as
                    // a failed request; DataCountZero and DataNotAvailable tell the two cases
                    // apart.
                    if (luottamustoimetResult.Result.Any())
                    {
                        foreach (var luottamustoimi in luottamustoimetResult.Result)
                        {
                            Luottamustoimet.Add(luottamustoimi);
                        }
                    }
                    else
                    {
                        DataCountZero = true;
                        IsError = true;
                        Virheviesti = LanguageManager.Messages.TietojaEiSaatavilla;
                    }

                }
                else
                {
                    DataNotAvailable = true;
                    IsError = true;
                    Virheviesti = LanguageManager.Messages.TietojaEiSaatavilla;
                }

            // DataLoaded is set after both success and failure, marking the attempt as done.
            DataLoaded = true;
            IsBusy = false;
        }
    }
}
