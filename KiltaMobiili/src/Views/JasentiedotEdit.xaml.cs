/*
 * Lets the signed-in member edit their own details and save them to the web API. The constructor
 * shows or disables fields and registers validators according to the settings. OnAppearing
 * refreshes the user data when online, loads the country list if country editing is on, and binds
 * a copy of the user data. On save, the form is validated, the country and subclass fields are
 * copied into that copy, and it is sent only if its JSON differs from the snapshot taken at
 * binding time. Subclasses add their own fields through AsetaExtraContent and
 * AsetaLisakenttienData.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.AppComponents.Validation;
using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.CustomControls;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
	public partial class JasentiedotEdit : BaseContentPage
	{
		protected TahoViewModel viewModel; //Oletustiedot
		protected TahoViewModel editViewModel;
		/// <summary>
		/// Set in OnAppearing from UserData.Clone() and bound through editViewModel. The stored
		/// user data is replaced from it only after a successful save.
		/// </summary>
		protected Taho editData; //Muokattavat tiedot.
		/// <summary>
		/// JSON snapshot of editData taken when it is bound. Save compares against it to skip
		/// sending unchanged data.
		/// </summary>
		private string editDataInTheBeginning;
		/// <summary>
		/// Filled once from the constructor by LuoValidaattorit, so the validators belong to the
		/// controls, not to the bound data.
		/// </summary>
		protected ValidationManager validationManager = new ValidationManager();

		public JasentiedotEdit(TahoViewModel viewModel)
		{
			InitializeComponent();
			this.viewModel = viewModel;
			AlustaSivu();
		}
		private void AlustaSivu()
		{
			// Cleared at the end of OnAppearing.
			IsBusy = true;
			// Hook for subclasses to add controls into ExtraContent. AsetaLisakenttienData copies
			// their values at save time.
			AsetaExtraContent(ExtraContent);

			LuoValidaattorit();
			AsetaMuokkausoikeudet();

			btnTallenna.Clicked += btnTallenna_Clicked;			
		}
		private void AsetaMuokkausoikeudet()
		{
			// All three address fields share one permission, Osoite.
			txtEtunimi.IsEnabled = SaakoMuokata(MuokattavaJasentieto.Etunimi);
			txtSukunimi.IsEnabled = SaakoMuokata(MuokattavaJasentieto.Sukunimi);
			txtPostiosoite.IsEnabled = SaakoMuokata(MuokattavaJasentieto.Osoite);
			txtPostinumero.IsEnabled = SaakoMuokata(MuokattavaJasentieto.Osoite);
			txtPostitoimipaikka.IsEnabled = SaakoMuokata(MuokattavaJasentieto.Osoite);

			lblMaanNimi.IsVisible = Asetukset.JasenenMaavalinnanMuokkausKaytossa;
			// Divider lines are shown only on iOS, and only with their label.
			lineMaanNimi.IsVisible = lblMaanNimi.IsVisible && Device.RuntimePlatform == Device.iOS;
			pickerMaat.IsVisible = Asetukset.JasenenMaavalinnanMuokkausKaytossa;

			txtEmail.IsEnabled = SaakoMuokata(MuokattavaJasentieto.Email);
			txtEmail2.IsEnabled = SaakoMuokata(MuokattavaJasentieto.Email2);
			txtEmail2.IsVisible = Asetukset.Email2Kaytossa;
			lineEmail2.IsVisible = txtEmail2.IsVisible && Device.RuntimePlatform == Device.iOS;
			lblEmail2.IsVisible = Asetukset.Email2Kaytossa;

			txtPuhelin.IsEnabled = SaakoMuokata(MuokattavaJasentieto.Puhelin);
			lblMatkapuhelin.IsVisible = Asetukset.JasenenMatkapuhelinnumeronMuokkausKaytossa;
			lineMatkapuhelin.IsVisible = lblMatkapuhelin.IsVisible && Device.RuntimePlatform == Device.iOS;
			txtMatkapuhelin.IsVisible = Asetukset.JasenenMatkapuhelinnumeronMuokkausKaytossa;

			lblSyntymavuosi.IsVisible = Asetukset.NaytetaanSyntymavuosi;
			lineSyntymavuosi.IsVisible = lblSyntymavuosi.IsVisible && Device.RuntimePlatform == Device.iOS;
			txtSyntymavuosi.IsVisible = Asetukset.NaytetaanSyntymavuosi;
			txtSyntymavuosi.IsEnabled = SaakoMuokata(MuokattavaJasentieto.Syntymavuosi);
		}
		protected virtual void AsetaExtraContent(StackLayout container)
		{
		}
		public async Task<ApiResult<IEnumerable<Maa>>> HaeMaat()
		{
			var maaWebRepository = new MaaWebRepository(Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken);
			return await maaWebRepository.HaeMaat();
		}
		protected override async void OnAppearing()
		{
			base.OnAppearing();
			// The user data reload starts before the offline UI is set up and is awaited
			// afterwards, so it finishes before editData is cloned.
			Task refreshTask = null;

			if (NetworkHelper.IsConnectionAvailable())
			{
				refreshTask = KiltaAuthenticationManager.ReloadUserData();
				btnTallenna.IsVisible = true;
				lblTallennusvirhe.IsVisible = false;
			}
			else
			{
				btnTallenna.IsVisible = false;
				lblTallennusvirhe.IsVisible = true;
				lblTallennusvirhe.Text = LanguageManager.Messages.TietojenTallentaminenEiOnnistuEiVerkkoyhteytta;
				// Offline, every Entry directly under formData is disabled, whatever its edit
				// permission.
				foreach (var entry in formData.Children.OfType<Entry>())
					entry.IsEnabled = false;
			}

			if (refreshTask != null)
				await refreshTask;

			if (Asetukset.JasenenMaavalinnanMuokkausKaytossa)
			{
				var maaResult = await HaeMaat();
				// On any other status, viewModel.Maat keeps its earlier value.
				if (maaResult.StatusCode == ApiResultStatusCode.Ok)
				{
					viewModel.Maat = new ObservableCollection<Maa>(maaResult.Result);
					// The placeholder with Id 0 at index 0 stands for "no country". At save, an Id
					// of 0 or less becomes a null MaaId.
					viewModel.Maat.Insert(0, new Maa { Id = 0, MaanNimi = Asetukset.Tekstit.TitleJasentiedotEditMaa });
				}
			}

			// If the user is not authenticated, editData stays null and no binding context is set.
			if (KiltaAuthenticationManager.UserIsAuthenticated)
			{
				editData = KiltaAuthenticationManager.UserData.Clone();
				editDataInTheBeginning = JsonConvert.SerializeObject(editData);
				editViewModel = new TahoViewModel(editData, Asetukset);
				if (Asetukset.JasenenMaavalinnanMuokkausKaytossa)
				{
					editViewModel.Maat = new ObservableCollection<Maa>(viewModel.Maat);
				}

				BindingContext = editViewModel;
			}
			IsBusy = false;
		}
		/// <summary>
		/// A validator is added only when the field is both editable and not excluded from
		/// validation. The required flag comes from PitaakoMuokata. The mobile number also needs
		/// the Puhelin edit permission.
		/// </summary>
		protected virtual void LuoValidaattorit()
		{
			if (SaakoMuokata(MuokattavaJasentieto.Etunimi) && Validoitava(ValidoitavaJasentieto.Etunimi))
			{
				validationManager.AddFieldValidator(ValidatorBuilder.GetRequiredEntryValidator(this.txtEtunimi, LanguageManager.Labels.Etunimi, true, "{0} on pakollinen tieto."));
			}
			if (SaakoMuokata(MuokattavaJasentieto.Sukunimi) && Validoitava(ValidoitavaJasentieto.Sukunimi))
			{
				validationManager.AddFieldValidator(ValidatorBuilder.GetRequiredEntryValidator(this.txtSukunimi, LanguageManager.Labels.Sukunimi, true, "{0} on pakollinen tieto."));
			}
			if (SaakoMuokata(MuokattavaJasentieto.Email) && Validoitava(ValidoitavaJasentieto.Email))
			{
				validationManager.AddFieldValidator(ValidatorBuilder.GetEmailFormatEntryValidator(this.txtEmail, LanguageManager.Labels.Email, PitaakoMuokata(Jasentieto.Email)));
			}
			if (SaakoMuokata(MuokattavaJasentieto.Puhelin))
			{
				if (Validoitava(ValidoitavaJasentieto.Puhelin))
				{
					validationManager.AddFieldValidator(ValidatorBuilder.GetPhoneNumberFormatEntryValidator(this.txtPuhelin, LanguageManager.Labels.Puhelin, PitaakoMuokata(Jasentieto.Puhelin)));
				}
				if (Validoitava(ValidoitavaJasentieto.Matkapuhelin) && Asetukset.JasenenMatkapuhelinnumeronMuokkausKaytossa)
				{
					validationManager.AddFieldValidator(ValidatorBuilder.GetPhoneNumberFormatEntryValidator(this.txtMatkapuhelin, LanguageManager.Labels.Matkapuhelin, PitaakoMuokata(Jasentieto.Matkapuhelin)));
				}
			}
			if (SaakoMuokata(MuokattavaJasentieto.Osoite) && Validoitava(ValidoitavaJasentieto.Osoite))
			{
				validationManager.AddFieldValidator(ValidatorBuilder.GetRequiredEntryValidator(this.txtPostinumero, LanguageManager.Labels.Postinumero, true, "{0} on pakollinen tieto."));
				validationManager.AddFieldValidator(ValidatorBuilder.GetRequiredEntryValidator(this.txtPostiosoite, LanguageManager.Labels.Postiosoite, true, "{0} on pakollinen tieto."));
				validationManager.AddFieldValidator(ValidatorBuilder.GetRequiredEntryValidator(this.txtPostitoimipaikka, LanguageManager.Labels.Postitoimipaikka, true, "{0} on pakollinen tieto."));
			}
			if (Asetukset.Email2Kaytossa && SaakoMuokata(MuokattavaJasentieto.Email2) && Validoitava(ValidoitavaJasentieto.Email2))
			{
				validationManager.AddFieldValidator(ValidatorBuilder.GetEmailFormatEntryValidator(this.txtEmail2, LanguageManager.Labels.Email2, PitaakoMuokata(Jasentieto.Email2)));
			}
			if (Asetukset.NaytetaanSyntymavuosi && SaakoMuokata(MuokattavaJasentieto.Syntymavuosi) && Validoitava(ValidoitavaJasentieto.Syntymavuosi))
			{
				validationManager.AddFieldValidator(ValidatorBuilder.GetRequiredEntryValidator(this.txtSyntymavuosi, LanguageManager.Labels.Syntymavuosi, true, "{0} on pakollinen tieto."));
			}
		}
		/// <summary>
		/// True unless the field is listed in EiPakollinenJasentieto. A null list makes every field
		/// required. SaakoMuokata and Validoitava follow the same rule with their own lists.
		/// </summary>
		protected bool PitaakoMuokata(Jasentieto kentta)
		{
			return Asetukset.EiPakollinenJasentieto == null || !Asetukset.EiPakollinenJasentieto.Contains(kentta);
		}
		protected bool SaakoMuokata(MuokattavaJasentieto kentta)
		{
			return Asetukset.EiMuokattavatJasentiedot == null || !Asetukset.EiMuokattavatJasentiedot.Contains(kentta);
		}
		protected bool Validoitava(ValidoitavaJasentieto kentta)
		{
			return Asetukset.EiValidoitavatJasentiedot == null || !Asetukset.EiValidoitavatJasentiedot.Contains(kentta);
		}

		#region Event handler methods
		private async void btnTallenna_Clicked(object sender, EventArgs e)
		{
			// Validation failure stops the save before any data is touched.
			if (!validationManager.Validate())
			{
				lblTallennusvirhe.IsVisible = true;
				lblTallennusvirhe.Text = LanguageManager.Messages.TarkistaTiedot;
				return;
			}
			else
			{
				lblTallennusvirhe.IsVisible = false;
			}

			SetActivityIndicatorState(true);

			var virhe = false;
			if (Asetukset.JasenenMaavalinnanMuokkausKaytossa)
			{
				// Example: the placeholder (Id 0) sets MaaId to null, and a country with Id 5 sets
				// MaaId to 5. With no selection, MaaId is left as it is.
				var valittuMaa = pickerMaat.SelectedItem;
				if (valittuMaa != null)
				{
					if ((valittuMaa as Maa).Id <= 0)
					{
						editData.MaaId = null;
					}
					else if ((valittuMaa as Maa).Id >= 1)
					{
						editData.MaaId = (valittuMaa as Maa).Id;
					}
				}
			}
			// Called after the country step and before serialization, so subclass fields take part
			// in the change check.
			AsetaLisakenttienData();
			if (NetworkHelper.IsConnectionAvailable())
			{
				var editRepo = new TahoWebRepository(Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken);
				if (this.Asetukset.OAuthLoginInUse)
				{					
					// With OAuth login in use, the token is cleared so it is neither sent nor
					// compared.
					editData.AuthToken = null;
				}

				var dataString = JsonConvert.SerializeObject(editData);
				// Treats empty strings and nulls alike on both sides. For example, {"Email":""}
				// and {"Email":null} both become {"Email":null}, so clearing an already empty
				// field is not counted as a change.
				dataString = dataString.Replace("\"\"", "null");
				editDataInTheBeginning = editDataInTheBeginning.Replace("\"\"", "null");
				// When nothing changed, no request is made and virhe stays false, so the success
				// message is still shown.
				if (editDataInTheBeginning != dataString)
				{
					var saveResult = await editRepo.Save(editData);

					if (saveResult.StatusOk)
					{
						// The cached user and local storage are updated only after the API accepts
						// the save.
						KiltaAuthenticationManager.ReplaceUserDataByCloning(editData);
						KiltaAuthenticationManager.SaveUserToLocalStorage(KiltaAuthenticationManager.UserData);
					}
					else
					{
						virhe = true;
						lblTallennusvirhe.Text = LanguageManager.Messages.TietojenTallennusEpaonnistui;
					}
				}
			}
			else
			{
				virhe = true;
				lblTallennusvirhe.Text = LanguageManager.Messages.TietojenTallentaminenEiOnnistuEiVerkkoyhteytta;
			}
			SetActivityIndicatorState(false);

			// Exactly one of the error and success labels ends up visible.
			lblTallennusvirhe.IsVisible = virhe;
			lblTallennusviesti.IsVisible = !virhe;
		}
		/// <summary>
		/// Empty hook. Subclasses copy the values of their extra controls into editData here.
		/// </summary>
		protected virtual void AsetaLisakenttienData()
		{
		}
		#endregion
	}
}
