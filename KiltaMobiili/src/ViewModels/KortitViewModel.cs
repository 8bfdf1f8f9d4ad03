/*
 * Holds the view models for the member's association cards. KortitViewModel exposes the list, and
 * each YhdistyskorttiViewModel wraps one association and one membership. Each card keeps only the
 * given roles that belong to its own association, and reads the name, member type, extra info and
 * web address directly from the wrapped objects.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;

namespace KiltaMobiili.ViewModels
{
    /// <summary>
    /// The association cards of the member, one per membership.
    /// </summary>
    public class KortitViewModel : ViewModelBase
    {
        private ObservableCollection<YhdistyskorttiViewModel> _items;

        public ObservableCollection<YhdistyskorttiViewModel> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                // Only replacing the whole collection raises Items. Additions and removals inside
                // the collection notify through ObservableCollection itself.
                OnPropertyChanged("Items");
            }
        }
    }

    /// <summary>
    /// One association card: the association, the member's membership in it and the people who
    /// hold roles in it.
    /// </summary>
    public class YhdistyskorttiViewModel : ViewModelBase
    {
        private readonly Taho _yhdistys;
        private readonly Jasenyys _jasenyys;

        public YhdistyskorttiViewModel(Taho yhdistys, Jasenyys jasenyys, IEnumerable<Rooli> roolit)
        {
            _yhdistys = yhdistys;
            _jasenyys = jasenyys;
            // The roles are filtered and copied once, here, by OrganisaatioId equal to the
            // association's TahoId. Later changes to the passed sequence do not reach the card.
            Roolit = new ObservableCollection<Rooli>(roolit.Where(x => x.OrganisaatioId == yhdistys.TahoId));
        }

        public string Nimi => _yhdistys.KokoNimi;
        /// <summary>
        /// The Loytyy flags let the view hide a row whose value is null or empty.
        /// </summary>
        public bool JasenlajiLoytyy => !string.IsNullOrEmpty(Jasenlaji);
        public string Jasenlaji => _jasenyys.Jasenlaji;
        public bool LisatiedotLoytyy => !string.IsNullOrEmpty(Lisatiedot);
        /// <summary>
        /// The heading is the translated label with a colon appended.
        /// </summary>
        public string LisatiedotOtsikko => LanguageManager.Labels.Lisatiedot + ":";
        public string Lisatiedot => _jasenyys.Lisatiedot;
        public bool WwwLoytyy => !string.IsNullOrEmpty(Www);
        public string Www => _yhdistys.Www;
        public IEnumerable<Rooli> Roolit { get; }
    }
}
