using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    /// <summary>
    /// A membership card content page: the items of one category or parent item as cards.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MobiilijasenkorttiSisaltosivu : BaseContentPage
    {
        private readonly MobiilijasenkorttiSisaltosivuViewModel viewModel;

        public MobiilijasenkorttiSisaltosivu(MobiilijasenkorttiSisaltosivuViewModel viewModel)
        {
            this.viewModel = viewModel;
            BindingContext = viewModel;
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await viewModel.LoadData();
        }
    }
}
