/*
 * Supports the membership fee exemption form. LoadData fetches the exemption reasons that the view
 * offers for selection, and SaveJasenmaksuvapautus posts whatever Jasenmaksuvapautus holds at that
 * moment. The two calls share no state apart from IsBusy and DataLoaded. Jasenmaksuvapautus starts
 * null, and nothing here sets it.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.WebApi;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace KiltaMobiili.ViewModels.Jasenmaksut
{
    /// <summary>
    /// Jäsenmaksuvapautusten näkymämalli
    /// </summary>
    public class JasenmaksuvapautuksetViewModel : ViewModelBase
    {
        /// <summary>
        /// Kiltautentikaation hallintaluokka
        /// </summary>
        private readonly KiltaAuthenticationManager _authManager;

        /// <summary>
        /// Onko verkkoyhteys saatavilla
        /// </summary>
        private readonly bool _isConnectionAvailable;

        public JasenmaksuvapautuksetViewModel(KiltaAuthenticationManager authManager, bool isConnectionAvailable)
        {
            _authManager = authManager;
            _isConnectionAvailable = isConnectionAvailable;
            // DataLoaded starts false; LoadData sets it to true whether or not the reasons loaded.
            DataLoaded = false;
        }

        #region JasenmaksuvapautuksetViewModel attribuutit

        /// <summary>
        /// Jäsenmaksuvapautuksen syyt
        /// </summary>
        private ObservableCollection<JasenmaksuvapautuksenSyy> jasenmaksuvapautuksenSyyt;
        /// <summary>
        /// Jäsenmaksuvapautuksen syyt
        /// </summary>
        public ObservableCollection<JasenmaksuvapautuksenSyy> JasenmaksuvapautuksenSyyt
        {
            get
            {
                return jasenmaksuvapautuksenSyyt;
            }
            set
            {
                jasenmaksuvapautuksenSyyt = value;
                // Raised on every set, so replacing the collection makes the view rebind the
                // reason list.
                OnPropertyChanged("JasenmaksuvapautuksenSyyt");
            }
        }

        /// <summary>
        /// Jäsenmaksuvapautus
        /// </summary>
        private Jasenmaksuvapautus jasenmaksuvapautus;
        /// <summary>
        /// Jäsenmaksuvapautus
        /// </summary>
        public Jasenmaksuvapautus Jasenmaksuvapautus
        {
            get
            {
                return jasenmaksuvapautus;
            }
            set
            {
                jasenmaksuvapautus = value;
                OnPropertyChanged("Jasenmaksuvapautus");
            }
        }
        #endregion

        /// <summary>
        /// Lataa data
        /// </summary>
        public async void LoadData()
        {
            IsBusy = true;
            // Because this method is async void, callers learn it has finished only through
            // DataLoaded and IsBusy.
            ApiResult<IEnumerable<JasenmaksuvapautuksenSyy>> result = await new JasenmaksuvapautusSyyWebRepository(Asetukset.WebApiUrl, _authManager.AuthenticationToken).GetAll(0);
            // On failure the reason list keeps its earlier value, which is null on the first load,
            // and no error flag is set.
            if (result.StatusCode == ApiResultStatusCode.Success)
            {
                // The list is replaced, not filled item by item.
                JasenmaksuvapautuksenSyyt = new ObservableCollection<JasenmaksuvapautuksenSyy>(result.Result);
            }
            DataLoaded = true;
            IsBusy = false;
        }

        /// <summary>
        /// Tallenna jäsenmaksuvapautus
        /// </summary>
        /// <returns>Onnistuiko tallennus</returns>
        public async Task<bool> SaveJasenmaksuvapautus()
        {
            IsBusy = true;
            // Sends the current Jasenmaksuvapautus object exactly as the view left it.
            ApiResult<object> result = await new JasenmaksuvapautusWebRepository(Asetukset.WebApiUrl, _authManager.AuthenticationToken).Save(Jasenmaksuvapautus);
            // IsBusy is cleared before returning; the caller gets true only for a Success status.
            IsBusy = false;
            return result.StatusCode == ApiResultStatusCode.Success;
        }
    }
}
