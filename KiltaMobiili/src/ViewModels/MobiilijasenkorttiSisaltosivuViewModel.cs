/*
 * Backs a page of mobile membership card content chosen either by a category id or by a parent id.
 * LoadData runs at most one load per instance: it marks the data as loaded after the first call
 * even when no connection was available. LoadFromWeb picks the repository query from whichever id
 * is positive and takes the API URL and token from the shared app context. Title, Url and Otsikko
 * notify only on real changes, and IsBusy raises its own change event as well as what the base
 * class does.
 */
using KiltaMobiili.Language;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using System;
using KiltaMobiili.Asetukset;

namespace KiltaMobiili.ViewModels
{
    public class MobiilijasenkorttiSisaltosivuViewModel : ViewModelBase
    {
        private readonly int _kategoriaId;

        private readonly int _parentId;

        private readonly bool _showBusyIndicator;

        private bool noData;

        private string title;

        private string url;

        private string _otsikko;

        private ObservableCollection<MobiilijasenkorttiSisaltoViewModel> _items;

        private bool busyIndicator;

        /// <summary>
        /// At most one of kategoriaId and parentId may be non-zero. Both zero passes this check,
        /// but LoadFromWeb then calls neither query, and negative ids have the same effect.
        /// </summary>
        public MobiilijasenkorttiSisaltosivuViewModel(int kategoriaId, int parentId, bool showBusyIndicator = true)
        {
            if (kategoriaId != 0 && parentId != 0)
            {
                throw new ArgumentException("Aseta vain kategoriaId TAI parentId, ei molempia.");
            }

            _kategoriaId = kategoriaId;
            _parentId = parentId;

            _showBusyIndicator = showBusyIndicator;
        }

        public bool NoData
        {
            get { return noData; }
            set
            {
                noData = value;
                OnPropertyChanged("NoData");
            }
        }

        /// <summary>
        /// Title, Url and Otsikko skip the change event when the new value equals the old one.
        /// </summary>
        public string Title
        {
            get { return title; }
            set
            {
                if (title != value)
                {
                    title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        public string Url
        {
            get { return url; }
            set
            {
                if (url != value)
                {
                    url = value;
                    OnPropertyChanged("Url");
                }
            }
        }

        public string Otsikko
        {
            get { return _otsikko; }
            set
            {
                if (_otsikko != value)
                {
                    _otsikko = value;
                    OnPropertyChanged("Otsikko");
                }
            }
        }

        public ObservableCollection<MobiilijasenkorttiSisaltoViewModel> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                OnPropertyChanged("Items");
            }
        }

        /// <summary>
        /// Raises IsBusy itself after calling the base setter.
        /// </summary>
        public override bool IsBusy
        {
            get { return base.IsBusy; }
            set
            {
                base.IsBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public bool BusyIndicator
        {
            get { return busyIndicator; }
            set
            {
                busyIndicator = value;
                OnPropertyChanged("BusyIndicator");
            }
        }

        /// <summary>
        /// Returns at once when DataLoaded is already set, so a second call never reloads.
        /// </summary>
        public async Task LoadData()
        {
            if (DataLoaded)
            {
                return;
            }

            IsBusy = true;
            
            // Offline, nothing is fetched, yet DataLoaded is still set below, so a later call will
            // not retry.
            if (KiltaAppContext.NetworkHelper.IsConnectionAvailable())
            {
                await LoadFromWeb();
            }

            DataLoaded = true;

            IsBusy = false;
        }

        public async Task LoadFromWeb()
        {
            var repository = new MobiilijasenkorttiSisaltoWebRepository(KiltaAppContext.Asetukset.WebApiUrl, KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken);

            // The category id is used when it is positive; the parent id is used only otherwise.
            if (_kategoriaId > 0)
            {
                await repository.GetByCategory(_kategoriaId);
            }
            else if (_parentId > 0)
            {
                await repository.GetByParent(_parentId);
            }
        }
    }
}
