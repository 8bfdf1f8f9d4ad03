/*
 * Contact list view variant that passes every constructor argument to the base list and builds its
 * own view model.
 */
using KiltaMobiili.ViewModels;

namespace KiltaMobiili.Views
{
    public class YhteystietolistaLuottamusmiehet: YhteystietoLista
    {
        public YhteystietolistaLuottamusmiehet(string title, bool jasenyhdistykset, string yhteystiedotHaettuNolla = null, bool useOrderByComparator = false) : base(title, jasenyhdistykset, yhteystiedotHaettuNolla, useOrderByComparator)
        {
        }
        protected override ViewModelBase CreateViewModel()
        {
            // useOrderByComparator here is an inherited member, not the constructor parameter of
            // that name.
            return new YhteystietoListaLuottamusmiehetViewModel(KiltaAuthenticationManager, useOrderByComparator);
        }
    }
}
