using System;
using Ixrovel.ViewModels;
using KiltaMobiili.BasePages;
using KiltaMobiili.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrovel.Views.AdvancedLogin {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginKirjautuminenIxrovel : BaseContentPage {
		public LoginKirjautuminenViewModelIxrovel viewModel;

		/// <summary>
		/// Ctor.
		/// </summary>
		public LoginKirjautuminenIxrovel() : base("LoginKirjautuminen") {
			InitializeComponent();

			// The view model gets the base page's authentication manager and network helper, so it
			// must be built after the base constructor has run.
			this.viewModel = new LoginKirjautuminenViewModelIxrovel(KiltaAuthenticationManager, NetworkHelper);
			// Every XAML binding, including the settings colours and IsBusy overlay, resolves
			// against this view model.
			this.BindingContext = viewModel;

			NavigationPage.SetHasNavigationBar(this, false);
		}

		/// <summary>
		/// Page on appearing.
		/// </summary>
		protected override async void OnAppearing() {
			base.OnAppearing();

			// With a saved renew token the page signs in directly before the buttons are enabled.
			if (viewModel.HasRenewToken()) {
				await viewModel.LoginDirectlyByLoadingTaho();
			}

			// Runs only after any direct sign-in has finished or been skipped.
			viewModel.IsButtonEnabled = true;
		}

		/// <summary>
		/// Handler for register.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments.</param>
		private async void Handle_Register_ClickedAsync(object sender, EventArgs e) {
			// The code entry page opens only when the order succeeds.
			if (await viewModel.RegisterWithDetails()) {
				await Navigation.PushAsync(new LoginSyotakoodiIxrovel(viewModel.Kirjautumistiedot)); // Show page for adding activation code
			}
		}

		/// <summary>
		/// Handler for previous code.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments.</param>
		private void Handle_PreviousCode_Clicked(object sender, EventArgs e) {
			Navigation.PushAsync(new LoginKirjauduAikaisemmallaKoodillaIxrovel(viewModel.Kirjautumistiedot));
		}
	}
}
