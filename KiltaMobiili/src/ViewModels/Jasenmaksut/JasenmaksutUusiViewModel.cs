/*
 * Loads the logged-in member's membership fees from the web API and exposes each one as a
 * JasenmaksuViewModel. Flags tell the view whether to show the list, an empty view for no fees, or
 * an error view. Each LoadData call takes one of three paths: a filled list with NaytaLista,
 * NothingFound with MembershipFeesCountZero, or Error with MembershipFeesNotAvailable. Flags
 * raised by an earlier call are not cleared. GetPaymentContent converts a fee's payment parameters
 * into a payment string and does not touch any state here.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace KiltaMobiili.ViewModels.Jasenmaksut
{
    /// <summary>
    /// Näkymämalli jäsenmaksuille
    /// </summary>
    public class JasenmaksutUusiViewModel : ViewModelBase
    {
        /// <summary>
        /// Kiltautentikaation hallintaluokka
        /// </summary>
        private readonly KiltaAuthenticationManager _authManager;


        #region Näkyvyyslogiikkaun liittyvät attribuutit 
        /// <summary>
        /// Jäsenmaksut eivät ole saatavilla
        /// </summary>
        private bool membershipFeesNotAvailable;
        /// <summary>
        /// Hakee tai asettaa jäsenmaksut eivät ole saatavilla
        /// </summary>
        public bool MembershipFeesNotAvailable
        {
            get
            {
                return membershipFeesNotAvailable;
            }
            set
            {
                membershipFeesNotAvailable = value;
                OnPropertyChanged("MembershipFeesNotAvailable");
            }
        }

        /// <summary>
        /// Löytyykö jäsenmaksuja 0 kpl
        /// </summary>
        private bool membershipFeesCountZero;
        /// <summary>
        /// Hakee tai asettaa löytyykö jäsenmaksuja 0 kpl
        /// </summary>
        public bool MembershipFeesCountZero
        {
            get
            {
                return membershipFeesCountZero;
            }
            set
            {
                membershipFeesCountZero = value;
                OnPropertyChanged("MembershipFeesCountZero");
            }
        }
        #endregion


        #region Näkymälogiikkaan liittyvät attribuutit

        /// <summary>
        /// Näytetäänkö jäsenmaksut
        /// </summary>
        private bool naytaLista;
        /// <summary>
        /// Hakee tai asettaa näytetäänkö jäsenmaksut
        /// </summary>
        public bool NaytaLista
        {
            get
            {
                return naytaLista;
            }
            set
            {
                naytaLista = value;
                OnPropertyChanged("NaytaLista");
            }
        }

        /// <summary>
        /// Näkymämallin tilan hallintaan käytettävä muuttuja
        /// </summary>
        private EmptyViewTemplateState _templateState;
        /// <summary>
        /// Switch-case laukaisin emptyview-datatemplaten vaihtamiseen
        /// </summary>
        public EmptyViewTemplateState TemplateState
        {
            // Only LoadData's empty and error paths set this; a successful load leaves the earlier
            // value in place.
            get
            {
                return _templateState;
            }
            set
            {
                _templateState = value;
                OnPropertyChanged("TemplateState");
            }
        }
        #endregion


        #region Näkymämallin attribuutit
        /// <summary>
        /// Jäsenmaksut
        /// </summary>
        private ObservableCollection<JasenmaksuViewModel> jasenmaksut;
        /// <summary>
        /// Hakee tai asettaa jäsenmaksut
        /// </summary>
        public ObservableCollection<JasenmaksuViewModel> Jasenmaksut
        {
            get
            {
                // The first read creates an empty collection without raising PropertyChanged, so
                // bindings never get null.
                return jasenmaksut ?? (jasenmaksut = new ObservableCollection<JasenmaksuViewModel>());
            }
            set
            {
                jasenmaksut = value;
                OnPropertyChanged("Jasenmaksut");
            }
        }
        #endregion


        /// <summary>
        /// Konstruktori
        /// </summary>
        /// <param name="authManager">Kiltautentikaation hallintaluokka</param>
        public JasenmaksutUusiViewModel(KiltaAuthenticationManager authManager)
        {
            _authManager = authManager;
        }

        /// <summary>
        /// Lataa data
        /// </summary>
        public async void LoadData()
        {
            // The list is hidden before the request and shown again only when fees are found.
            IsBusy = true;
            NaytaLista = false;
            // Fees are fetched for the logged-in user's TahoId.
            ApiResult<IEnumerable<Jasenmaksu>> result = await new JasenmaksuWebRepository(Asetukset.WebApiUrl, _authManager.AuthenticationToken).GetAll(_authManager.UserData.TahoId);
            // A Success status is taken to mean Result is non-null, since Any() is called on it
            // directly.
            if (result.StatusCode == ApiResultStatusCode.Success)
            {
                if (result.Result.Any())
                {
                    // The whole collection is replaced at once, so the view gets one Jasenmaksut
                    // change instead of one per added item.
                    this.Jasenmaksut = new ObservableCollection<JasenmaksuViewModel>(from x in result.Result
                                              select new JasenmaksuViewModel(x));
                    NaytaLista = true;
                }
                else
                {
                    // Success with no items is kept apart from failure so the view can pick the
                    // NothingFound empty template.
                    TemplateState = EmptyViewTemplateState.NothingFound;
                    MembershipFeesCountZero = true;
                }
            }
            else
            {
                // Any status other than Success counts as an error here.
                TemplateState = EmptyViewTemplateState.Error;
                MembershipFeesNotAvailable = true;
            }
            DataLoaded = true;
            IsBusy = false;
        }

        /// <summary>
        /// Hae maksutiedot
        /// </summary>
        /// <param name="maksuParams">Maksun parametrit</param>
        public async Task<ApiResult<string>> GetPaymentContent(Dictionary<string, string> maksuParams)
        {
            // A new PaymentUtilities is created for each call, and its result is passed back
            // unchanged.
            var utilities = new PaymentUtilities();
            return await utilities.GetPaymentContent(maksuParams);
        }
    }
}
