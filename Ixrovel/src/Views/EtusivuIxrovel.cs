/*
 * Specialises the shared front page for this app: it creates its own view model subclass and hands
 * the building of the membership card to JasenkorttiBuilder, passing the signed-in user's data and
 * the page settings.
 */
using System;
using Xamarin.Forms;
using KiltaMobiili.Views;
using KiltaMobiili.ViewModels;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.CustomControls;
using Ixrovel.ViewModels;

namespace Ixrovel.Views
{
    public class EtusivuIxrovel : Etusivu
    {
        protected override EtusivuViewModel CreatePageViewModel(KiltaAuthenticationManager authManager, TahoViewModel tahoViewModel)
        {
            return new EtusivuViewModelIxrovel(authManager, tahoViewModel);
        }

        /// <summary>
        /// The method is async void, so the base page gets no task to await, and card building
        /// carries on after this call returns.
        /// </summary>
        protected async override void MuodostaJasenkortti(RelativeLayout containerEtu, RelativeLayout containerTaka, Image image, Image imageTaka)
        {
            await JasenkorttiBuilder.MuodostaJasenkortti(containerEtu, containerTaka, image, imageTaka, KiltaAuthenticationManager.UserData, Asetukset);
        }
    }
}
