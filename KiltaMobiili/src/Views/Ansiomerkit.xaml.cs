/*
 * Xamarin.Forms page that binds itself to a view model built with its authentication manager, then
 * loads that view model's data for the signed-in user's TahoId when it appears.
 */
using System;
using KiltaMobiili.ViewModels;
using KiltaMobiili.BLL;
using KiltaMobiili.BasePages;
using Xamarin.Forms;


namespace KiltaMobiili.Views
{
    public partial class Ansiomerkit : BaseContentPage
    {
        private readonly AnsiomerkkiViewModel viewModel;

        public Ansiomerkit()
        {
            viewModel = new AnsiomerkkiViewModel(KiltaAuthenticationManager); 
            BindingContext = viewModel; 

            InitializeComponent();
        }


        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Loading runs only while Ansiomerkit is still null, so returning to the page reuses
            // data already loaded.
            if (viewModel.Ansiomerkit == null)
            {
                await viewModel.LoadData(KiltaAuthenticationManager.UserData.TahoId);
            }
        }
    }
}
