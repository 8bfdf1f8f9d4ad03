/*
 * A contact list whose view model is filtered by organisation types and which loads its data each
 * time the view appears.
 */
using KiltaMobiili;
using KiltaMobiili.Views;
using KiltaMobiili.ViewModels;
using Ixrovel.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Ixrovel.Views
{
    public class YhteystietoListaOsastot : YhteystietoLista
    {
        private readonly bool _osastot;

        protected ViewModelBase CreateViewModel(List<int> organisaatiotyypit) { return new YhteystietoListaOsastotViewModel(KiltaAuthenticationManager, organisaatiotyypit); }

        public YhteystietoListaOsastot(string title, List<int> organisaatiotyypit) : base(title, false)
        {
            // The view model is built from the authentication manager and the given types, then
            // becomes the binding context.
            viewModel = (YhteystietoListaViewModel)CreateViewModel(organisaatiotyypit);
            // This text is shown when a fetch returns no contacts.
            viewModel.DataCountZeroText = Asetukset.Tekstit.YhteystiedotHaettuNolla;
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            // The base handler runs before this list's data is loaded.
            base.OnAppearing();
            viewModel.LoadData(_osastot, contactHandler);
        }

        private async void HandleContactAdded()
        {
            await ContactHandler_ContactAdded();
        }
    }
}
