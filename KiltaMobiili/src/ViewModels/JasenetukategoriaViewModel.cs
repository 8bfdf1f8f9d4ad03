/*
 * View model for one Jasenetukategoria. It wraps the category, builds a PalveluntarjoajaViewModel
 * for each of its providers, and exposes the name, a title shortened on iOS, and an empty-state
 * message. NoData and NoDataMessage follow the provider list and the busy flag through change
 * notifications raised from the setters they depend on.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using KiltaMobiili.BLL;
using static KiltaMobiili.Language.LanguageManager;


namespace KiltaMobiili.ViewModels
{
    public class JasenetukategoriaViewModel : ViewModelBase
    {
        private readonly Jasenetukategoria _kategoria;
        private ObservableCollection<PalveluntarjoajaViewModel> _palveluntarjoajat;
        private ViewModelBase _rootViewModel;

        public JasenetukategoriaViewModel(Jasenetukategoria kategoria, ViewModelBase rootViewModel = null)
        {
            _kategoria = kategoria;
            _rootViewModel = rootViewModel;
            // A null category gives an empty list, so NoData is true. rootViewModel is passed on
            // to every provider view model.
            Palveluntarjoajat = kategoria != null ? new ObservableCollection<PalveluntarjoajaViewModel>(_kategoria.Palveluntarjoajat.Select(x => new PalveluntarjoajaViewModel(x, rootViewModel))) : new ObservableCollection<PalveluntarjoajaViewModel>();
        }

        public string Nimi
        {
            get { return _kategoria?.Nimi; }
            // The Nimi and Otsikko setters write into the category, so they need a non-null
            // category.
            set { _kategoria.Nimi = value; }
        }

        /// <summary>
        /// On iOS, names longer than 15 characters are cut to 12 characters plus "...", for example
        /// 20 characters become 15. Other platforms get the full name. A null category gives
        /// null.
        /// </summary>
        public string Otsikko
        {
            get
            {
                var otsikko = _kategoria?.Nimi;
                string lyhennettyOtsikko = _kategoria?.Nimi;
                if (otsikko?.Length > 15)
                {
                    lyhennettyOtsikko = lyhennettyOtsikko.Substring(0, 12) + "...";
                }
                if (Device.RuntimePlatform == Device.iOS)
                    return lyhennettyOtsikko;
                else
                    return otsikko;
            }
            set { _kategoria.Nimi = value; }
        }

        public bool NoData
        {
            get { return Palveluntarjoajat == null || !Palveluntarjoajat.Any(); }
        }
        private string _noDataMessage = Labels.EiTietoja;
        public string NoDataMessage
        {
            get
            {
                // Returns null while IsBusy is true; the stored text is returned again once IsBusy
                // is false.
                if (IsBusy)
                    return null;
                else
                    return _noDataMessage;
            }
            set
            {
                if (_noDataMessage != value)
                {
                    _noDataMessage = value;
                    OnPropertyChanged(nameof(NoDataMessage));
                }
            }
        }

        /// <summary>
        /// Also raises NoDataMessage, because its getter depends on IsBusy.
        /// </summary>
        public override bool IsBusy { get => base.IsBusy; set
            {
                base.IsBusy = value;
                OnPropertyChanged(nameof(NoDataMessage));
            }}

        public ObservableCollection<PalveluntarjoajaViewModel> Palveluntarjoajat
        {
            get { return _palveluntarjoajat; }
            set
            {
                _palveluntarjoajat = value;
                OnPropertyChanged(nameof(Palveluntarjoajat));
                // NoData is computed from this list, so its change is raised here as well; adding
                // items to the same collection raises neither change.
                OnPropertyChanged(nameof(NoData));
            }
        }
    }
}
