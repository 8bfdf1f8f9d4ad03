/*
 * Overrides the base page's view model factory so it returns JasentiedotViewModelIxrovel, built
 * from KiltaAuthenticationManager.UserData.
 */
using KiltaMobiili.ViewModels;
using KiltaMobiili.Views;
using Ixrovel.ViewModels;
using Xamarin.Forms;

namespace Ixrovel.Views
{
    public class OmatTiedotIxrovel : OmatTiedot
    {
        public OmatTiedotIxrovel( TahoViewModel viewModel ) : base( viewModel )
        {
        }


        protected override JasentiedotViewModel GetJasentiedotViewModel()
        {
            return new JasentiedotViewModelIxrovel( KiltaAuthenticationManager.UserData, () =>
            { 
                // Opens the page manager's member info edit page for this page's TahoViewModel by
                // pushing it onto the navigation stack.
                Navigation.PushAsync( Asetukset.PageManager.GetMemberInfoEditPage( TahoViewModel ));
            } );
        }
    }
}
