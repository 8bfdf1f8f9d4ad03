/*
 * Page that binds to a view model built from its authentication manager and, on each appearance,
 * reloads messages and clears the badge count.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using KiltaMobiili.ViewModels;
using KiltaMobiili.BasePages;
using KiltaMobiili.AppComponents;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Viestit : BaseContentPage
    {
        private readonly ViestitViewModel viewModel;

        public Viestit()
        {
            viewModel = new ViestitViewModel(KiltaAuthenticationManager);
			// The binding context is set before InitializeComponent, so XAML bindings resolve
			// against the view model as soon as they are created.
			BindingContext = viewModel;

			InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This call is not awaited, so the badge is cleared before loading finishes.
            LoadNewMessages();
            DependencyService.Get<IUpdateBadge>().ClearBadgeNumber();
        }

        protected virtual async void LoadNewMessages()
        {
            // The settings flag chooses between loading messages by date and loading new messages
            // while marking them read.
            if (Asetukset.ViestitHaetaanDatetimella)
            {
                await viewModel.LoadMessagesByDate();
			}
			else
			{
				await viewModel.LoadNewMessagesAndMarkThemAsRead();
			}
        }
    }
}
