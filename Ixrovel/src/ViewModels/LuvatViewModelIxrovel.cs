/*
 * Shows and edits the member's consent and mailing permissions, which are stored as string flags
 * among the Taho's extra fields. The view model works on its own clone of the Taho. Each
 * permission has an Enabled property, true when its field exists with a non-empty value, and a
 * bool property whose setter changes the clone and saves the whole Taho through TallennaTaho. A
 * successful save replaces the authentication manager's user data with a clone of the edited Taho;
 * a failed one flips the flag back and alerts the member.
 */
using System.Collections.Generic;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using Xamarin.Forms;

namespace Ixrovel.ViewModels
{
    public class LuvatViewModelIxrovel : ViewModelBase
    {
        private Taho taho;

        private const string SuoramarkkinointiKey = "suoramarkkinointi";
        private const string SuoramarkkinointiSahkoinenKey = "suoramarkkinointiSahkoinen";
        private const string MarkkinaJaMielipideKey = "markkinaJaMielipide";
        private const string HenkilomatrikkeliKey = "henkilomatrikkeli";
        private const string JasenpostikieltoKey = "jasenpostikielto";

        public LuvatViewModelIxrovel(Taho t)
        {
            // Cloned so that toggles do not touch the authentication manager's copy until a save
            // succeeds.
            taho = t.Clone();
        }

        public async void LataaLuvat()
        {
            IsBusy = true;
            await KiltaAppContext.KiltaAuthenticationManager.ReloadUserData();
            // Falls back to the held clone when the reloaded user data is null. An empty property
            // name tells bindings that every property may have changed, so all toggles and Enabled
            // flags are reread.
            taho = KiltaAppContext.KiltaAuthenticationManager.UserData?.Clone() ?? taho;
            OnPropertyChanged(string.Empty);
            IsBusy = false;
        }

        private bool ConvertPermissionByNameToBool(string key)
        {
            bool? res = GetPermissionByName(key);
            if (res == null)
            {
                return false;
            }

            return (bool)res;
        }

        private void UpdatePermissionAndPropertyByName(string key, string propertyName, bool value)
        {
            var val = GetPermissionByName(key);
            // Nothing happens when the value is unchanged or the field is absent or empty, so a
            // missing permission can never be switched on from here.
            if (val != value && val != null)
            {
                SetPermissionByName(key, value);

                // The save runs without being awaited, so the property change is raised before the
                // server answers; on failure the flag is set back and shown again.
                TallennaTaho(() =>
                {
                    SetPermissionByName(key, !value);
                    OnPropertyChanged(propertyName);
                });

                OnPropertyChanged(propertyName);
            }
        }

        public bool SuoramarkkinointiEnabled => GetPermissionByName(SuoramarkkinointiKey) != null;

        public bool Suoramarkkinointi
        {
            get => ConvertPermissionByNameToBool(SuoramarkkinointiKey);
            set => UpdatePermissionAndPropertyByName(SuoramarkkinointiKey, "Suoramarkkinointi", value);
        }

        public bool SuoramarkkinointiSahkoinenEnabled => GetPermissionByName(SuoramarkkinointiSahkoinenKey) != null;

        public bool SuoramarkkinointiSahkoinen
        {
            get => ConvertPermissionByNameToBool(SuoramarkkinointiSahkoinenKey);
            set => UpdatePermissionAndPropertyByName(SuoramarkkinointiSahkoinenKey, "SuoramarkkinointiSahkoinen", value);
        }

        public bool MarkkinaJaMielipideEnabled => GetPermissionByName(MarkkinaJaMielipideKey) != null;

        public bool MarkkinaJaMielipide
        {
            get => ConvertPermissionByNameToBool(MarkkinaJaMielipideKey);
            set => UpdatePermissionAndPropertyByName(MarkkinaJaMielipideKey, "MarkkinaJaMielipide", value);
        }

        public bool HenkilomatrikkeliEnabled => GetPermissionByName(HenkilomatrikkeliKey) != null;

        public bool Henkilomatrikkeli
        {
            get => ConvertPermissionByNameToBool(HenkilomatrikkeliKey);
            set => UpdatePermissionAndPropertyByName(HenkilomatrikkeliKey, "Henkilomatrikkeli", value);
        }


        public bool JasenpostikieltoEnabled => GetPermissionByName(JasenpostikieltoKey) != null;

        public bool Jasenpostikielto
        {
            get => ConvertPermissionByNameToBool(JasenpostikieltoKey);
            set => UpdatePermissionAndPropertyByName(JasenpostikieltoKey, "Jasenpostikielto", value);
        }

        private bool? GetPermissionByName(string name)
        {
            // Returns null when no field has the key or its value is empty. Otherwise it returns
            // true only for "True" in any letter case, e.g. "true" gives true and "1" or "yes"
            // gives false. Key matching is exact and case-sensitive.
            string stateStr = new List<FieldValue>(taho.Lisakentat)?.Find((obj) =>
            {
                return obj.Key.Equals(name);
            })?.Value;

            return !string.IsNullOrEmpty(stateStr) ? stateStr.Equals(bool.TrueString, System.StringComparison.OrdinalIgnoreCase) : (bool?)null;
        }

        private void SetPermissionByName(string name, bool state)
        {
            (new List<FieldValue>(taho.Lisakentat)?.Find((obj) =>
            {
                return obj.Key.Equals(name);
            })).Value = state.ToString().ToLower();
        }

        private async void TallennaTaho(System.Action onError)
        {
            IsBusy = true;

            var res = await new TahoWebRepository(Asetukset.WebApiUrl, KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken).Save(taho);
            if (res.StatusOk)
            {
                KiltaAppContext.KiltaAuthenticationManager.ReplaceUserDataByCloning(taho);
            }
            else
            {
                onError();
                await Application.Current.MainPage.DisplayAlert(LanguageManager.Labels.Huomio, LanguageManager.Messages.TietojenTallennusEpaonnistui, LanguageManager.Labels.Ok);
            }

            IsBusy = false;
        }
    }
}
