/*
 * Loads the link list from the web API once and exposes it with two flags, so the view can tell an
 * empty result from a failed call. LoadData builds a LinkkiWebRepository from the configured API
 * URL and the authentication manager's current token. IsBusy is set around the request.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using System.Collections.ObjectModel;
using System.Linq;


namespace KiltaMobiili.ViewModels
{
    public class LinkitListaViewModel : ViewModelBase
    {
        private KiltaAuthenticationManager authManager;

        public LinkitListaViewModel(KiltaAuthenticationManager authManager)
        {
            this.authManager = authManager;
        }

        private ObservableCollection<Linkki> _linkit;
        public ObservableCollection<Linkki> Linkit
        {
            // Created lazily so bindings never get null before the first load.
            get => _linkit ?? (_linkit = new ObservableCollection<Linkki>());
            set
            {
                _linkit = value;
                OnPropertyChanged("Linkit");
            }
        }

        private bool _informationNotAvailable;
        public bool InformationNotAvailable
        {
            get { return _informationNotAvailable; }
            set
            {
                _informationNotAvailable = value;
                OnPropertyChanged("InformationNotAvailable");
            }
        }

        private bool _dataCountZero;
        public bool DataCountZero
        {
            get { return _dataCountZero; }
            set
            {
                _dataCountZero = value;
                OnPropertyChanged("DataCountZero");
            }
        }

        /// <summary>
        /// async void, so callers cannot await it. DataLoaded is set only at the end, so two calls
        /// made before the first finishes both send a request.
        /// </summary>
        public async void LoadData()
        {
            if (DataLoaded)
            {
                return;
            }

            IsBusy = true;
            ObservableCollection<Linkki> items = new ObservableCollection<Linkki>();
            var result = await (new LinkkiWebRepository(Asetukset.WebApiUrl, authManager.AuthenticationToken)).GetAll();

            // Any status other than OK sets InformationNotAvailable and still assigns an empty
            // collection below.
            if (result.StatusCode == ApiResultStatusCode.OK)
            {
                if (result.Result.Any())
                {
                    items = new ObservableCollection<Linkki>(result.Result);
                }
                else
                {
                    DataCountZero = true;
                }
            }
            else
            {
                InformationNotAvailable = true;
            }

            // The collection is replaced rather than filled, which raises a single change
            // notification.
            Linkit = items;
            // Set after a failed call too, so later calls do not retry.
            DataLoaded = true;
            IsBusy = false;
        }
    }
}
