/*
 * Saves the user's notification preference to the web API when the save button is pressed. The
 * constructor binds a new view model to the page and attaches the click handler. The handler
 * builds the settings from that view model, sends them only when a connection is available, and
 * then shows either a success or an error label.
 */
namespace KiltaMobiili.Views
{
	using System;
	using System.Collections.Generic;
	using System.Net.Http;
	using System.Net.Http.Headers;
	using KiltaMobiili.ViewModels;
	using KiltaMobiili.Language;
	using Microsoft.AppCenter.Analytics;
	using KiltaMobiili.BasePages;
	using Xamarin.Forms.Xaml;
	using Xamarin.Forms;
	using BLL = KiltaMobiili.BLL;
	using WebApi = KiltaMobiili.WebApi;
	
	public partial class KayttajanAsetukset : BaseContentPage
	{
		/// <summary>
		/// Created in the constructor and set as the binding context, so the click handler reads
		/// the values the user edited through the page.
		/// </summary>
		private KayttajanAsetuksetViewModel viewModel;

		public KayttajanAsetukset()
		{
			InitializeComponent();
			AlustaSivu();
			viewModel = new KayttajanAsetuksetViewModel()
			{
				Otsikko = LanguageManager.Labels.KayttajanAsetukset	
			};
			this.BindingContext = this.viewModel;
		}

		private void AlustaSivu()
		{
			// Attached once, when the page is constructed.
			this.btnTallenna.Clicked += btnTallenna_Clicked;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}

		private async void btnTallenna_Clicked(object sender, EventArgs e)
		{
			SetActivityIndicatorState(true);
			
			bool virhe = false;

			List<BLL.KayttajanAsetus> kayttajanAsetukset = new List<BLL.KayttajanAsetus>();

			// When this setting is off, the list stays empty, but the empty list is still sent on
			// save.
			if (Asetukset.NotifikaatiotSallittuAsetusKaytossa)
			{
				BLL.KayttajanAsetus asetus = new BLL.KayttajanAsetus()
				{
					Arvo = viewModel.NotifikaatiotSallittu.ToString(),
					AsetusNimi = "NotifikaatiotSallittu",
					KayttajaId = KiltaAuthenticationManager.UserData.TahoId
				};

				kayttajanAsetukset.Add(asetus);
			}

			BLL.OmatAsetukset asetukset = new BLL.OmatAsetukset()
			{
				KayttajanAsetukset = kayttajanAsetukset
			};

			if (NetworkHelper.IsConnectionAvailable())
			{
				WebApi.KayttajanAsetusWebRepository repo = new WebApi.KayttajanAsetusWebRepository(this.Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken);
				
				var result = await repo.Save(asetukset, null, null);

				// Any response whose StatusOk is false counts as a save error.
				if (!result.StatusOk)
				{
					virhe = true;
				}
			}
			else
			{
				virhe = true;
			}
			
			// The indicator is turned off on both paths, before the result message is chosen.
			SetActivityIndicatorState(false);
			
			// Exactly one of the two messages is shown after each save. When no connection is
			// available, nothing is sent and the error is shown.
			lblTallennusvirhe.IsVisible = virhe;
			lblTallennusviesti.IsVisible = !virhe;
		}

	}
}
