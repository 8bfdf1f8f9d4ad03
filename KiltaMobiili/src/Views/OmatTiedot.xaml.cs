/*
 * Shows the signed-in user's member details: the constructor keeps the passed view model, builds a
 * member view model from current user data whose edit action pushes the edit page, then binds the
 * page to itself, and each appearance reloads the data.
 */
using KiltaMobiili.BasePages;
using KiltaMobiili.CustomControls;
using KiltaMobiili.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
	public partial class OmatTiedot : BaseContentPage
	{
		public JasentiedotViewModel JasentiedotViewModel { get; set; }
		public TahoViewModel TahoViewModel { get; set; }

		public GridLength CustomRowHeight { get { return new GridLength(18); } }
		
		public OmatTiedot(TahoViewModel viewModel)
		{
			InitializeComponent();
			TahoViewModel = viewModel;
			JasentiedotViewModel = GetJasentiedotViewModel();
			// Set last, so both view models exist before bindings resolve against this page.
			BindingContext = this;
		}

		/// <summary>
		/// Virtual, so subclasses can supply another view model.
		/// </summary>
		protected virtual JasentiedotViewModel GetJasentiedotViewModel()
		{
			return new JasentiedotViewModel(KiltaAuthenticationManager.UserData, 
				() => Navigation.PushAsync(Asetukset.PageManager.GetMemberInfoEditPage(TahoViewModel, KiltaAuthenticationManager.UserData)));
		}

		protected override void OnAppearing()
		{
			JasentiedotViewModel.LataaJasentiedot(true);
		}

		protected void MainCollection_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Items must be GenericListItem; the cast throws otherwise.
			if (e == null) return;
			((GenericListItem)e.Item).OnClick?.Invoke(sender, e);

			//Deselect Item
			try
			{
				((ListView)sender).SelectedItem = null;
			}
			catch (Exception)
			{
			}
		}
	}
}
