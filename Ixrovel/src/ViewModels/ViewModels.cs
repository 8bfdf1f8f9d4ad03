/*
 * Two view models adapt shared list views. TapahtumatViewModelSeniorit can narrow an incoming
 * event list to items whose Tapahtuma lists an optional Rajaus in JarjestajaTyypit.
 * YhteystietoListaOsastotViewModel loads contacts for the signed-in member's TahoId, restricted to
 * a list of ids given at construction. Both report empty or failed loads through template-state
 * flags from their base classes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;

namespace Ixrovel.ViewModels
{
    public class TapahtumatViewModelSeniorit : TapahtumatViewModel
    {
        private ObservableCollection<GenericListItem> _tapahtumat;
        public Organisaatiotyyppi? Rajaus { get; set; }

        public bool DataCountZero
        {
            get { return TemplateState == EmptyViewTemplateState.DataCountZero; }
        }

        public bool InformationNotAvailable
        {
            get { return TemplateState == EmptyViewTemplateState.InformationNotAvailable; }
        }

        public TapahtumatViewModelSeniorit(KiltaAuthenticationManager authManager, Organisaatiotyyppi? rajaus = null)
            : base(authManager)
        {
            // IsBusy starts true and is cleared only when the Tapahtumat setter receives a
            // non-null list; setting null leaves the view busy.
            IsBusy = true;
            Rajaus = rajaus;
        }

        public override ObservableCollection<GenericListItem> Tapahtumat
        {
            get
            {
                return _tapahtumat ?? (new ObservableCollection<GenericListItem>());
            }
            set
            {
                if (value != null)
                {
                    if (Rajaus.HasValue)
                    {
                        // Keeps, in input order, only items whose Tag is a Tapahtuma listing
                        // Rajaus in JarjestajaTyypit. With Rajaus X, an event with types [X, Y]
                        // stays and one with [Y] is dropped. A Tag of another type throws
                        // InvalidCastException.
                        _tapahtumat =
                            new ObservableCollection<GenericListItem>(value.Where(x =>
                                ((Tapahtuma)x.Tag).JarjestajaTyypit.Contains(Rajaus.Value)));
                    }
                    else
                    {
                        _tapahtumat = value;
                    }

                    OnPropertyChanged("Tapahtumat");
                    // Only a zero count changes TemplateState here; a non-empty list leaves it as
                    // it was before.
                    if (_tapahtumat.Count == 0)
                    {
                        TemplateState = EmptyViewTemplateState.DataCountZero;
                        OnPropertyChanged("DataCountZero");
                    }

                    DataLoaded = true;
                    IsBusy = false;
                }
            }
        }
    }

    public class YhteystietoListaOsastotViewModel : YhteystietoListaViewModel
    {
        private readonly List<int> orgTyypit;

        public YhteystietoListaOsastotViewModel(KiltaAuthenticationManager authManager, List<int> jasenlajit) : base(authManager)
        {
            orgTyypit = jasenlajit;
        }

        protected override async Task<IEnumerable<Yhteystieto>> HaeYhteystiedot()
        {
            var data =
                await new YhteystietoWebRepository(base.Asetukset.WebApiUrl, _authManager.AuthenticationToken)
                    .HaeYhteystiedot(_authManager.UserData.TahoId, orgTyypit);

            // An OK response with no items sets DataCountZero, and any other status sets
            // InformationNotAvailable; data.Result is returned to the caller in both cases.
            if (data.StatusOk)
            {
                if (!data.Result.Any())
                {
                    DataCountZero = true;
                }
            }
            else
            {
                InformationNotAvailable = true;
            }
            return data.Result;
        }
    }
}
