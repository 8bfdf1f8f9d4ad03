/*
 * Builds the contact list for the union or association view. The flag passed to LoadData picks one
 * of two sources: the user's memberships combined with the role holders of each member
 * association, or the contact records fetched directly for the user. Both paths end in
 * AsetaCommandit, which wraps each Yhteystieto and attaches commands that save it to the device
 * contacts or open its address on a map. YhteystietoViewModel is a read-only wrapper that reports
 * which fields are present and adds a localized label to some of them.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.WebApi;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace KiltaMobiili.ViewModels
{
    /// <summary>
    /// Näkymämalli liiton tai yhdistyksen yhteystiedoille
    /// </summary>
    public class YhteystietoListaViewModel : ViewModelBase
    {
        /// <summary>
        /// Kiltautentikaation hallintaluokka
        /// </summary>
        protected readonly KiltaAuthenticationManager _authManager;

        /// <summary>
        /// LoadData sets this before any commands are built; the save commands read the field when
        /// they are tapped, not when they are created.
        /// </summary>
        private IContactHandler _contactHandler;

        /// <summary>
        /// Jäsenyydet
        /// </summary>
        protected IEnumerable<Jasenyys> jasenyydet;

        /// <summary>
        /// Roolit
        /// </summary>
        protected IEnumerable<Rooli> roolit;

        /// <summary>
        /// Yhteystiedot
        /// </summary>
        private ObservableCollection<YhteystietoViewModel> _yhteystiedot;
        /// <summary>
        /// Hakee tai asettaa yhteystiedot
        /// </summary>
        public ObservableCollection<YhteystietoViewModel> Yhteystiedot
        {
            get
            {
                // The first read creates an empty collection without raising PropertyChanged, so
                // bindings never get null.
                return _yhteystiedot ?? (_yhteystiedot = new ObservableCollection<YhteystietoViewModel>());
            }
            set
            {
                _yhteystiedot = value;
                OnPropertyChanged("Yhteystiedot");
            }
        }

        /// <summary>
        /// Information not available
        /// </summary>
        private bool _informationNotAvailable;
        /// <summary>
        /// Kertoo ovatko Yhteystiedot käytettävissä
        /// </summary>
        public bool InformationNotAvailable
        {
            // A failed request sets this to true; nothing in this class sets it back to false.
            get
            {
                return _informationNotAvailable;
            }
            set
            {
                _informationNotAvailable = value;
                OnPropertyChanged("InformationNotAvailable");
            }
        }

        /// <summary>
        /// Nothing found information
        /// </summary>
        private bool _dataCountZero;
        /// <summary>
        /// Kertoo, onko yhteystietoja 0 kpl
        /// </summary>
        public bool DataCountZero
        {
            // Set by either load path when it finds no contacts; never reset here.
            get
            {
                return _dataCountZero;
            }
            set
            {
                _dataCountZero = value;
                OnPropertyChanged("DataCountZero");
            }
        }

        /// <summary>
        /// DataCountZero info message text
        /// </summary>
        private string _dataCountZeroText;
        /// <summary>
        /// DataCountZero info message text
        /// </summary>
        public string DataCountZeroText
        {
            get
            {
                return _dataCountZeroText;
            }
            set
            {
                _dataCountZeroText = value;
                OnPropertyChanged("DataCountZeroText");
            }
        }

        /// <summary>
        /// Konstruktori
        /// </summary>
        /// <param name="authManager">Kiltautentikaation hallintaluokka</param>
        public YhteystietoListaViewModel(KiltaAuthenticationManager authManager)
        {
            _authManager = authManager;
        }

        /// <summary>
        /// Lataa dataa
        /// </summary>
        /// <param name="jasenyhdistykset">Ladataanko jäsenyhdistysten henkilöt</param>
        /// <param name="contactHandler">Contact handler</param>
        public virtual async void LoadData(bool jasenyhdistykset, IContactHandler contactHandler)
        {
            // Makes loading happen once per instance: after a load finishes, later calls return at
            // once, even with a different flag or handler.
            if (DataLoaded)
            {
                return;
            }

            IsBusy = true;
            // Stored first because the command lambdas read this field, not the argument.
            _contactHandler = contactHandler;

            // Starts empty so that a failed membership path still ends with an empty list below.
            IEnumerable<YhteystietoViewModel> items = new ObservableCollection<YhteystietoViewModel>();

            if (jasenyhdistykset)
            {
                // Memberships come from the shared DataManager, and roles come from a new
                // repository queried by the user's TahoId; the two requests run one after the
                // other.
                ApiResult<IEnumerable<Jasenyys>> jasenyysResult = await DataManager.Instance.HaeKayttajanJasenyydet();
                var roolitWebRepository = new RooliWebRepository(Asetukset.WebApiUrl, _authManager.AuthenticationToken);
                ApiResult<IEnumerable<Rooli>> rooliResult = await roolitWebRepository.GetAllByMemberId(_authManager.UserData.TahoId);

                // Both requests must succeed. If either fails, no partial list is built and only
                // InformationNotAvailable is set.
                if (jasenyysResult.StatusOk && rooliResult.StatusOk)
                {
                    jasenyydet = jasenyysResult.Result;
                    roolit = rooliResult.Result;
                    // Results go into the protected fields first because AsetaYhdistyksenHenkilot
                    // reads them instead of taking parameters.
                    items = AsetaYhdistyksenHenkilot();
                    // Enumerating the query here already builds view models once; the collection
                    // below builds a second, separate set.
                    if (!items.Any())
                    {
                        DataCountZero = true;
                    }

                }
                else
                {
                    InformationNotAvailable = true;
                }
            }
            else
            {
                // HaeYhteystiedot sets its own empty and error flags, so this path only wraps what
                // it returns.
                items = AsetaCommandit(await HaeYhteystiedot());
            }
            // The ObservableCollection constructor runs the deferred query, so the view models and
            // commands in the list are created at this point.
            Yhteystiedot = new ObservableCollection<YhteystietoViewModel>(items);
            DataLoaded = true;
            IsBusy = false;
        }

        /// <summary>
        /// Asettaa yhdistyksen henkilöt
        /// </summary>
        /// <returns>Yhteystietojen viewmalli</returns>
        protected IEnumerable<YhteystietoViewModel> AsetaYhdistyksenHenkilot()
        {
            // Each membership that has an association yields one contact for every role in that
            // association. For example, two memberships in the same association with three roles
            // there give six entries, because memberships are not merged.
            var yhteystiedot = new List<Yhteystieto>();
            foreach (var jasenyys in jasenyydet)
            {
                Taho yhdistys = jasenyys.Jasenyhdistys;
                // Memberships without an association are skipped instead of failing.
                if (yhdistys == null)
                {
                    continue;
                }

                // Roles are matched to the association only by OrganisaatioId equal to its TahoId.
                var rooliObjektit = roolit.Where(x => x.OrganisaatioId == yhdistys.TahoId);
                foreach (var rooliObjekti in rooliObjektit)
                {
                    Yhteystieto yhteystieto = LuoYhdistyksenHenkilo(rooliObjekti, yhdistys);
                    yhteystiedot.Add(yhteystieto);
                }
            }
            return AsetaCommandit(yhteystiedot);
        }

        /// <summary>
        /// For a role R held in association A, Nimi becomes "A: R" and Lisanimi becomes the role
        /// holder's name. Only Nimi, Lisanimi, Puhelin and Email are set, and rooli.Henkilo must be
        /// non-null.
        /// </summary>
        private Yhteystieto LuoYhdistyksenHenkilo(Rooli rooli, Taho yhdistys)
        {
            return new Yhteystieto
            {
                Nimi = yhdistys.KokoNimi + ": " + rooli.RooliNimi,
                Lisanimi = rooli.Henkilo.KokoNimi,
                Puhelin = rooli.Henkilo.Puhelin,
                Email = rooli.Henkilo.Email
            };
        }

        /// <summary>
        /// Aseta commandit
        /// </summary>
        /// <param name="yhteystiedot">Yhteystiedot</param>
        /// <returns>Yhteystiedot joissa asetetut komennot</returns>
        private IEnumerable<YhteystietoViewModel> AsetaCommandit(IEnumerable<Yhteystieto> yhteystiedot)
        {
            // Returns a deferred query, so each enumeration creates new view models with new
            // commands.
            return from x in yhteystiedot
                   select new YhteystietoViewModel(x)
                   {
                       SaveContactCommand = new Command(() =>
                            {
                                // CreateContact runs only from the callback handed to
                                // AskPermission.
                                _contactHandler.AskPermission(() => 
                                    {
                                        // LastName uses Lisanimi and falls back to Nimi only when
                                        // Lisanimi is null; an empty Lisanimi is used as it is.
                                        _contactHandler.CreateContact(new ContactInfo
                                        {
                                            LastName = x.Lisanimi ?? x.Nimi,
                                            Email = x.Email,
                                            PhoneNumber = x.Puhelin
                                        });
                                    });
                                return;
                            }),
                       MapLinkTapCommand = new Command(() =>
                            {
                                // The map URI is built from the record's raw Osoite, not from the
                                // view model's labelled Osoite property.
                                Launcher.OpenAsync(new Uri(UiUtils.GetMapUri(x.Osoite)));
                                return;
                            })
                   };
        }


        /// <summary>
        /// Haetaan yhteystiedot
        /// </summary>
        protected virtual async Task<IEnumerable<Yhteystieto>> HaeYhteystiedot()
        {
            // Being virtual, this can be overridden to use another source. It reports empty and
            // failed outcomes through the flags and returns Result whatever the status.
            ApiResult<IEnumerable<Yhteystieto>> result = await new YhteystietoWebRepository(Asetukset.WebApiUrl, _authManager.AuthenticationToken).GetAll(_authManager.UserData.TahoId);
            if (result.StatusOk)
            {
                // Result is taken to be non-null whenever the status is OK.
                if (!result.Result.Any())
                {
                    DataCountZero = true;
                }
            }
            else
            {
                InformationNotAvailable = true;
            }

            return result.Result;
        }
    }

    /// <summary>
    /// Näkymämalli yksittäisen liiton tai yhdistyksen yhteystiedolle
    /// </summary>
    public class YhteystietoViewModel : ViewModelBase
    {
        /// <summary>
        /// Yhteystieto näkymämallin datana
        /// </summary>
        private readonly Yhteystieto _yhteystieto;

        /// <summary>
        /// Konstruktori
        /// </summary>
        /// <param name="yhteystieto">Yhteystieto</param>
        public YhteystietoViewModel(Yhteystieto yhteystieto)
        {
            // Every getter reads this record on each access; nothing here changes it.
            _yhteystieto = yhteystieto;
        }

        /// <summary>
        /// Hakee yhteisön tai yksilön nimen
        /// </summary>
        public string Nimi
        {
            get
            {
                return _yhteystieto.Nimi;
            }
        }

        /// <summary>
        /// Hakee vastuullisen henkilön nimen
        /// </summary>
        public string Lisanimi
        {
            get
            {
                return _yhteystieto.Lisanimi;
            }
        }

        /// <summary>
        /// Puhelin löytyy
        /// </summary>
        public bool PuhelinLoytyy
        {
            get
            {
                // The Loytyy flags treat null and empty the same, so a blank value hides the
                // field.
                return !string.IsNullOrEmpty(_yhteystieto.Puhelin);
            }
        }

        /// <summary>
        /// Email löytyy
        /// </summary>
        public bool EmailLoytyy
        {
            get
            {
                return !string.IsNullOrEmpty(_yhteystieto.Email);
            }
        }

        /// <summary>
        /// Osoite löytyy
        /// </summary>
        public bool OsoiteLoytyy
        {
            get
            {
                return !string.IsNullOrEmpty(_yhteystieto.Osoite);
            }
        }

        /// <summary>
        /// Organisaation nimi löytyy
        /// </summary>
        public bool OrganisaatioLoytyy
        {
            get
            {
                return !string.IsNullOrEmpty(_yhteystieto.OrganisaatioNimi);
            }
        }

        /// <summary>
        /// Lisätiedot löytyy
        /// </summary>
        public bool LisatiedotLoytyy
        {
            get
            {
                return !string.IsNullOrEmpty(_yhteystieto.Lisatiedot);
            }
        }

        /// <summary>
        /// Lisänimi löytyy
        /// </summary>
        public bool LisanimiLoytyy
        {
            get
            {
                return !string.IsNullOrEmpty(_yhteystieto.Lisanimi);
            }
        }

        /// <summary>
        /// Www löytyy
        /// </summary>
        public bool WwwLoytyy
        {
            get
            {
                return !string.IsNullOrEmpty(_yhteystieto.Www);
            }
        }

        /// <summary>
        /// Facebook löytyy
        /// </summary>
        public bool FacebookLoytyy
        {
            get
            {
                return !string.IsNullOrEmpty(_yhteystieto.FacebookUrl);
            }
        }

        /// <summary>
        /// Twitter löytyy
        /// </summary>
        public bool TwitterLoytyy
        {
            get
            {
                return !string.IsNullOrEmpty(_yhteystieto.TwitterUrl);
            }
        }

        /// <summary>
        /// Instagram löytyy
        /// </summary>
        public bool InstagramLoytyy
        {
            get
            {
                return !string.IsNullOrEmpty(_yhteystieto.InstagramUrl);
            }
        }

        /// <summary>
        /// Onko jokin somepalvelu määritelty
        /// </summary>
        public bool SoMeLoytyy
        {
            get
            {
                // True when at least one of the three social media links is non-empty.
                return FacebookLoytyy || TwitterLoytyy || InstagramLoytyy;
            }
        }

        /// <summary>
        /// Hakee puhelinnumeron
        /// </summary>
        public string Puhelin
        {
            get
            {
                return _yhteystieto.Puhelin;
            }
        }

        /// <summary>
        /// Hakee puhelin-tekstin ja puhelinnumeron
        /// </summary>
        public string PuhelinOtsikko
        {
            get
            {
                // Gives an empty string instead of a bare label when no number is present. A
                // number "123" gives the Puhelin label, ": " and "123".
                if (!PuhelinLoytyy)
                {
                    return string.Empty;
                }
                else
                {
                    return LanguageManager.Labels.Puhelin + ": " + _yhteystieto.Puhelin;
                }
            }
        }

        /// <summary>
        /// Hakee osoite-tekstin ja osoitteen
        /// </summary>
        public string Osoite
        {
            get
            {
                // The text here includes the label; the map command uses the unlabelled address
                // from the record.
                if (!OsoiteLoytyy)
                {
                    return string.Empty;
                }
                else
                {
                    return LanguageManager.Labels.Osoite + ": " + _yhteystieto.Osoite;
                }
            }
        }

        /// <summary>
        /// Hakee ilman layoutia sähköpostiosoitteen
        /// </summary>
        public string EmailAddress
        {
            get
            {
                // Unlabelled value, unlike Email below, which adds the label.
                return _yhteystieto.Email;
            }
        }

        /// <summary>
        /// Hakee Email-tekstin ja sähköpostiosoitteen
        /// </summary>
        public string Email
        {
            get
            {
                if (!EmailLoytyy)
                {
                    return string.Empty;
                }
                else
                {
                    return LanguageManager.Labels.Email + ": " + _yhteystieto.Email;
                }
            }
        }

        /// <summary>
        /// Hakee facebook sivun urlin
        /// </summary>
        public string FacebookUrl
        {
            get
            {
                // A missing link gives an empty string, not null, matching FacebookLoytyy.
                if (!FacebookLoytyy)
                {
                    return string.Empty;
                }
                else
                {
                    return _yhteystieto.FacebookUrl;
                }
            }
        }

        /// <summary>
        /// Hakee twitter sivun urlin
        /// </summary>
        public string TwitterUrl
        {
            get
            {
                if (!TwitterLoytyy)
                {
                    return string.Empty;
                }
                else
                {
                    return _yhteystieto.TwitterUrl;
                }
            }
        }

        /// <summary>
        /// Hakee instagram sivun urlin
        /// </summary>
        public string InstagramUrl
        {
            get
            {
                if (!InstagramLoytyy)
                {
                    return string.Empty;
                }
                else
                {
                    return _yhteystieto.InstagramUrl;
                }
            }
        }

        /// <summary>
        /// Lisätiedot
        /// </summary>
        public string Lisatiedot
        {
            get
            {
                // Returned as it is and can be null, unlike the link getters above.
                return _yhteystieto.Lisatiedot;
            }
        }

        /// <summary>
        /// WWW-osoite
        /// </summary>
        public string Www
        {
            get
            {
                return _yhteystieto.Www;
            }
        }

        /// <summary>
        /// Organisaation Nimi
        /// </summary>
        public string OrganisaatioNimi
        {
            get
            {
                return _yhteystieto.OrganisaatioNimi;
            }
        }

        /// <summary>
        /// Assigned only through the object initializer in
        /// YhteystietoListaViewModel.AsetaCommandit; the constructor leaves both commands null.
        /// </summary>
        public ICommand SaveContactCommand { get; set; }
        public ICommand MapLinkTapCommand { get; set; }
    }
}
