using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using KiltaMobiili.Asetukset;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace KiltaMobiili.AppComponents
{
    /// <summary>
    /// Screen size, links to the browser and map, and the front page's options menu.
    /// </summary>
    public static class UiUtils
    {
        /// <summary>
        /// Width of the screen in device-independent units, as the platform recorded it at start.
        /// </summary>
        public static double GetScreenWidth()
        {
            return App.ScreenWidth;
        }

        public static double GetScreenHeight()
        {
            return App.ScreenHeight;
        }

        /// <summary>
        /// The platform name sent with the push token, e.g. "Android".
        /// </summary>
        public static string GetCurrentPlatform()
        {
            return Device.RuntimePlatform;
        }

        /// <summary>
        /// Opens the address in the browser; an empty address does nothing.
        /// </summary>
        public static async Task OpenUriAsync(string uri)
        {
            if (!string.IsNullOrWhiteSpace(uri))
            {
                await Browser.OpenAsync(new Uri(uri), BrowserLaunchMode.SystemPreferred);
            }
        }

        public static async void OpenUri(string uri)
        {
            await OpenUriAsync(uri);
        }

        /// <summary>
        /// An address the map app opens, e.g. "Kauppakatu 1, Helsinki" gives
        /// "geo:0,0?q=Kauppakatu%201%2C%20Helsinki".
        /// </summary>
        public static string GetMapUri(string osoite)
        {
            return "geo:0,0?q=" + Uri.EscapeDataString(osoite ?? "");
        }

        /// <summary>
        /// Makes the label a link: a tap opens the address in the map app.
        /// </summary>
        public static void CreateMapActionLink(Label label, string osoite)
        {
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += async (sender, e) => await Launcher.OpenAsync(new Uri(GetMapUri(osoite)));
            label.GestureRecognizers.Add(tapGestureRecognizer);
        }

        /// <summary>
        /// The "Valinnat" menu: the entries the settings turn on (member details, user settings,
        /// about) and always "Kirjaudu ulos", which signs out and returns to the
        /// first page.
        /// </summary>
        public static async Task NaytaToimintovalikko(Page page, KiltaAuthenticationManager authManager)
        {
            AsetuksetBase asetukset = AsetuksetBase.HaeAsetukset();
            Labels labels = LanguageManager.Labels;

            var valinnat = new List<string>();
            if (asetukset.JasenTiedotToimintoValikossa)
                valinnat.Add(labels.Jasentiedot);
            if (asetukset.NaytaKayttajanAsetuksetToimintovalikossa)
                valinnat.Add(labels.KayttajanAsetukset);
            if (asetukset.OnkoAboutSivuKaytossa)
                valinnat.Add(labels.TietoaSovelluksesta);
            valinnat.Add(labels.KirjauduUlos);

            string valinta = await page.DisplayActionSheet(labels.Valinnat, labels.Peruuta, null, valinnat.ToArray());

            if (valinta == labels.Jasentiedot)
            {
                await page.Navigation.PushAsync(asetukset.PageManager.GetMemberInfoPage(new TahoViewModel(authManager.UserData, asetukset)));
            }
            else if (valinta == labels.KayttajanAsetukset)
            {
                await page.Navigation.PushAsync(new KayttajanAsetukset());
            }
            else if (valinta == labels.TietoaSovelluksesta)
            {
                var tietoja = new AboutAppViewModel();
                await page.DisplayAlert(tietoja.Otsikko, tietoja.AppName + "\n" + tietoja.Version + "\n" + tietoja.Copyright, labels.Ok);
            }
            else if (valinta == labels.KirjauduUlos)
            {
                await authManager.InvalidateAuthentication();
                await page.Navigation.PopToRootAsync();
            }
        }
    }
}
