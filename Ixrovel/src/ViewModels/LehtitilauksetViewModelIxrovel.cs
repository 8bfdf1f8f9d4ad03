/*
 * Holds the signed-in member's magazine subscriptions for a list page. LataaLehtitilaukset fetches
 * them once with the current authentication token, and Delete ends one on the server and marks it
 * ended locally. Load errors come out through Virheviesti and IsError rather than an exception.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using Xamarin.Forms;

namespace Ixrovel.ViewModels
{
    public class LehtitilauksetViewModelIxrovel : ViewModelBase
    {
        private Taho taho;

        public LehtitilauksetViewModelIxrovel(Taho t)
        {
            taho = t;
        }

        private ObservableCollection<Lehtitilaus> lehtitilaukset;
        public ObservableCollection<Lehtitilaus> Lehtitilaukset
        {
            get => lehtitilaukset;
            set
            {
                lehtitilaukset = value;
                OnPropertyChanged("Lehtitilaukset");
            }
        }

        protected string virheviesti;
        public string Virheviesti
        {
            get => virheviesti;
            set
            {
                virheviesti = value;
                OnPropertyChanged("Virheviesti");
            }
        }

        protected bool isError;
        public bool IsError
        {
            get => isError;
            set
            {
                isError = value;
                OnPropertyChanged("IsError");
            }
        }

        public async Task<bool> Delete(Lehtitilaus lehtitilaus)
        {
            IsBusy = true;
            bool statusOk = await new LehtitilausWebRepository(Asetukset.WebApiUrl, KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken).Delete(lehtitilaus.Id);
            IsBusy = false;
            // On success the subscription is not removed from the list: its end date becomes today
            // and the collection is rebuilt, so Lehtitilaukset raises a change and bound views
            // redraw the item.
            if (statusOk)
            {
                lehtitilaus.Loppupvm = DateTime.Today;
                Lehtitilaukset = new ObservableCollection<Lehtitilaus>(Lehtitilaukset);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is async void, so callers cannot await the load. It returns at once when a list is
        /// already held; a failed load leaves the list null, so the next call tries again.
        /// </summary>
        public async void LataaLehtitilaukset()
        {
            if (Lehtitilaukset != null) return;

            IsBusy = true;
            IsError = false;
            ApiResult<IEnumerable<Lehtitilaus>> res = await new LehtitilausWebRepository(Asetukset.WebApiUrl, KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken).GetAll();
            if (res.StatusOk)
            {
                Lehtitilaukset = new ObservableCollection<Lehtitilaus>(res.Result);
            }
            else
            {
                Virheviesti = LanguageManager.Messages.TietojaEiSaatavilla;
                IsError = true;
            }

            IsBusy = false;
        }

        /// <summary>
        /// Exposes the protected OnPropertyChanged so that code outside the view model can make
        /// bindings reread any property.
        /// </summary>
        public void UpdatePropertyChanged(string name)
        {
            OnPropertyChanged(name);
        }
    }
}
