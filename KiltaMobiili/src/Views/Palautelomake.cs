/*
 * A page that binds itself to the view model it is given, asks it to load data whenever the page
 * appears, and passes picker selections and the submit click on to it.
 */
using Microsoft.AppCenter.Analytics;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using KiltaMobiili.ViewModels;
using KiltaMobiili.BasePages;

namespace KiltaMobiili.Views
{
    public partial class Palautelomake : BaseContentPage
    {
        private readonly PalautelomakeViewModel _viewModel;
        public Palautelomake(PalautelomakeViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            BindingContext = viewModel;
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, so the data is reloaded each time the page is shown.
            await _viewModel.LataaTiedot();
        }
        private void PckSaaja_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "as" cast stores null when nothing is selected.
            _viewModel.ValittuVastaanottaja = pckSaaja.SelectedItem as PalautteenSaajaViewModel;
        }
        private void Handle_Clicked(object sender, EventArgs e)
        {
            _viewModel.HandleSubmit(this);
        }
    }
}
