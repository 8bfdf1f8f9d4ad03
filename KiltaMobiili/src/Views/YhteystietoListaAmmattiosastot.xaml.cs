/*
 * Contact list view variant that supplies its own view model, built with the inherited
 * authentication manager.
 */
using KiltaMobiili.ViewModels;

namespace KiltaMobiili.Views
{
    public class YhteystietoListaAmmattiosastot: YhteystietoLista
    {
        public YhteystietoListaAmmattiosastot(string title, bool ammattiosastot) : base(title, ammattiosastot)
        {

        }
        /// <summary>
        /// Override only swaps the view model type; the list behaviour comes from the base class.
        /// </summary>
        protected override ViewModelBase CreateViewModel()
        {
            return new YhteystietoListaAmmattiosastotViewModel(KiltaAuthenticationManager);
        }
    }
}
