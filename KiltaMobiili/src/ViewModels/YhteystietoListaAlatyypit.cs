using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;

namespace KiltaMobiili.ViewModels
{
    /// <summary>
    /// The contacts of the trade union branches; the page decides with its flag whether they are
    /// the people of the member's own branches or the contacts list.
    /// </summary>
    public class YhteystietoListaAmmattiosastotViewModel : YhteystietoListaViewModel
    {
        public YhteystietoListaAmmattiosastotViewModel(KiltaAuthenticationManager authManager) : base(authManager)
        {
        }
    }

    /// <summary>
    /// The shop stewards' contacts, sorted by name in the phone's language when asked.
    /// </summary>
    public class YhteystietoListaLuottamusmiehetViewModel : YhteystietoListaViewModel
    {
        private readonly bool _useOrderByComparator;

        public YhteystietoListaLuottamusmiehetViewModel(KiltaAuthenticationManager authManager, bool useOrderByComparator) : base(authManager)
        {
            _useOrderByComparator = useOrderByComparator;
        }

        protected override async Task<IEnumerable<Yhteystieto>> HaeYhteystiedot()
        {
            IEnumerable<Yhteystieto> yhteystiedot = await base.HaeYhteystiedot();
            return _useOrderByComparator ? yhteystiedot.OrderBy(x => x.Nimi, StringComparer.CurrentCulture) : yhteystiedot;
        }
    }
}
