/*
 * Builds a Xamarin.Forms page bound to a YhdistystiedotViewModel, which fetches its data when the
 * page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using KiltaMobiili.BasePages;
using KiltaMobiili.Language;
using Ixrovel.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.Views;
using KiltaMobiili;

namespace Ixrovel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YhdistystiedotIxrovel : BaseContentPage
    {
        YhdistystiedotViewModel _viewModel;

        public YhdistystiedotIxrovel(TahoViewModel tahoViewModel)
        {
            InitializeComponent();

            _viewModel = new YhdistystiedotViewModel(KiltaAuthenticationManager);

            // XAML bindings on this page resolve against the view model set here.
            BindingContext = _viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // HaeTiedot runs on each appearance for as long as Jasenyydet stays null.
            if(_viewModel.Jasenyydet == null)
            {
                _viewModel.HaeTiedot();
            }
        }

    }
}
