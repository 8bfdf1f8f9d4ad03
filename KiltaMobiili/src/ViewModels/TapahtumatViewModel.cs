/*
 * Fetches the signed-in member's events from the web API and turns each one into a list row with a
 * title, a date-and-place line, an icon, and the event itself as Tag. LoadData runs the fetch once
 * per instance, guarded by DataLoaded and shown by IsBusy, while the refresh command refetches
 * every time under IsRefreshing. Each fetch builds a fresh collection and assigns it whole. It
 * also sets TemplateState to NothingFound or Error so the empty view can tell an empty result from
 * a failed call.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.Views;
using KiltaMobiili.WebApi;
using Xamarin.Forms;

namespace KiltaMobiili.ViewModels
{
    public class TapahtumatViewModel : ViewModelBase
    {
        private readonly KiltaAuthenticationManager _authManager;

        public TapahtumatViewModel(KiltaAuthenticationManager authManager)
        {
            _authManager = authManager;
        }

        private ObservableCollection<GenericListItem> _tapahtumat;
        public virtual ObservableCollection<GenericListItem> Tapahtumat
        {
            // Created empty on first read, so bindings never see null before the first fetch.
            get => _tapahtumat ?? (_tapahtumat = new ObservableCollection<GenericListItem>());
            set
            {
                _tapahtumat = value;
                OnPropertyChanged(nameof(Tapahtumat));
            }
        }

        private EmptyViewTemplateState _templateState;

        public EmptyViewTemplateState TemplateState
        {
            get => _templateState;
            set
            {
                _templateState = value;
                OnPropertyChanged(nameof(TemplateState));
            }
        }

        public System.Windows.Input.ICommand RefreshCommand
        {
            get
            {
                // A new command object is built on each read of the property.
                return new Command(async () => await ReloadData());
            }
        }

        private async Task ReloadData()
        {
            this.IsRefreshing = true;
            await GetData();
            this.IsRefreshing = false;
        }

        public async Task LoadData()
        {
            // Later calls return at once, and only the refresh command refetches after the first
            // load.
            if (DataLoaded)
                return;

            IsBusy = true;
            await GetData();
            DataLoaded = true;
            IsBusy = false;
        }

        public async Task GetData()
        {
            var items = new ObservableCollection<GenericListItem>();

            // Built on each call with the token current at that moment, so a renewed token is
            // picked up on the next fetch.
            var requester = new TapahtumaWebRepository(Asetukset.WebApiUrl, _authManager.AuthenticationToken);

            var response = await requester.GetAll(_authManager.UserData.TahoId);

            if (response.StatusCode == ApiResultStatusCode.Ok)
            {
                if (response.Result.Any())
                {
                    var lang = LanguageManager.Labels;

                    foreach (var ta in response.Result)
                    {
                        // The place part is added only when non-empty. With place "Hall" the line
                        // ends " | <place label>: Hall", and without a place it ends after the
                        // date.
                        var paikkaTeksti = String.IsNullOrEmpty(ta.Paikka) ? "" : " | " + lang.Paikka + ": " + ta.Paikka;

                        // The date appears as a two-digit day and month and a four-digit year
                        // separated by dots, and the time of day is dropped.
                        var item = new GenericListItem
                        {
                            Title = ta.Nimi,
                            Description = $"{lang.Aika}: {ta.Alkupvm:dd.MM.yyyy}{paikkaTeksti}",
                            DescriptionStyle = Styles.SmallListHeaderStyle,
                            Icon = Asetukset.Tekstit.IconTapahtumat,
                            IconColor = Asetukset.Tyyli.IkoniVari,
                            Tag = ta,
                        };
                        items.Add(item);
                    }
                }
                else
                {
                    TemplateState = EmptyViewTemplateState.NothingFound;

                }
            }
            else
            {
                TemplateState = EmptyViewTemplateState.Error;
            }
            // Runs on every outcome, so an empty or failed fetch replaces any earlier list with an
            // empty one.
            Tapahtumat = items;
        }
    }
}
