/*
 * Front-page view model that adds nothing of its own: the constructor passes the authentication
 * manager and member view model straight to the shared base.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using Xamarin.Forms;

namespace Ixrovel.ViewModels
{
    public class EtusivuViewModelIxrovel : EtusivuViewModel
    {
        public EtusivuViewModelIxrovel(KiltaAuthenticationManager authManager, TahoViewModel viewModel) : base(authManager, viewModel)
        {
        }
    }
}
