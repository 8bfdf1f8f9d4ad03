/*
 * Binds the page to a view model built from the base page's settings and authentication manager,
 * and fetches its data only on first appearance.
 */
using KiltaMobiili.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrovel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LuottamustoimetIxrovel : KiltaMobiili.BasePages.BaseContentPage
    {
        private readonly LuottamustoimetViewModel _viewModel;

        public LuottamustoimetIxrovel()
        {
            _viewModel = new LuottamustoimetViewModel(Asetukset, KiltaAuthenticationManager);
            // Set before InitializeComponent, so the XAML bindings see the view model as soon as
            // they are created.
            BindingContext = _viewModel;
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            // The flag stops the fetch from repeating each time the user returns to the page.
            if (!ContentCreated)
            {
                await _viewModel.HaeLuottamustoimet();
                ContentCreated = true;
            }

            base.OnAppearing();
        }
    }
}
