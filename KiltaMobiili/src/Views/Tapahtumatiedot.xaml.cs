/*
 * Shows the details of one event and lets the user add it to a device calendar or sign up for it.
 * The constructor fills the fields through NaytaTiedot and, in HTML mode, renders the extra info
 * in a web view whose height is copied from a hidden label. On first appearance,
 * AsetaIlmoittautumisvalinnat fetches the user's registrations for the event and decides whether
 * the sign-up button is shown and whether it reads as an edit. Clicking the button opens an
 * alternative URL, pushes the edit page or opens the web registration link. Subclasses can
 * override TaytaYlaosa to insert a view at the top.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using KiltaMobiili.Language;
using Plugin.Calendars;
using Plugin.Calendars.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Tapahtumatiedot : BaseContentPage
    {
        /// <summary>
        /// Fixed at construction, but NaytaTiedot may rewrite its Kuvaus in place.
        /// </summary>
        readonly Tapahtuma _tapahtuma;
        /// <summary>
        /// Newest registration that has not been cancelled, set by AsetaIlmoittautumisvalinnat. It
        /// is null when there is none or nothing was fetched, and it is passed to the edit page.
        /// </summary>
        Tapahtumailmoittautuminen _ilmoittautuminen;

        public Tapahtumatiedot(Tapahtuma tapahtuma)
        {
            InitializeComponent();
            _tapahtuma = tapahtuma;

            // In HTML mode the label's text colour is set to the background colour, so it stays
            // unseen while it is briefly made visible for measuring.
            if (Asetukset.TapahtumanLisatiedotHtmlMuodossa)
            {
                lblLisatiedot.TextColor = Asetukset.Tyyli.Taustavari;
                lblLisatiedot.SizeChanged += LblLisatiedot_SizeChanged;
                webLisatiedot.Source = LisatiedotHtml;
                webLisatiedot.Navigating += WebLisatiedot_Navigating;
            }

            // Hides the web view outside HTML mode; NaytaTiedot narrows this further to events
            // that have extra info.
            webLisatiedot.IsVisible = Asetukset.TapahtumanLisatiedotHtmlMuodossa;

            NaytaTiedot();
        }

        /// <summary>
        /// Every navigation inside the web view, including link taps, is cancelled and the URL is
        /// handed to UiUtils.OpenUriAsync instead.
        /// </summary>
        private async void WebLisatiedot_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // Avataan linkit eri ikkunissa taustalla
            e.Cancel = true;
            await UiUtils.OpenUriAsync(e.Url);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The flag stops the fetch from repeating when the page reappears, for example after
            // returning from the edit page. It is set even when the fetch was skipped.
            if (!ContentCreated)
            {
                if (_tapahtuma.VoikoIlmoittautua && NetworkHelper.IsConnectionAvailable())
                {
                    await AsetaIlmoittautumisvalinnat();
                }
                ContentCreated = true;
            }
        }

        private void LblLisatiedot_SizeChanged(object sender, EventArgs e)
        {
            // Only positive heights are used, so measurements taken before layout are ignored.
            if (lblLisatiedot.Height > 0)
            {
                AsetaLisatiedotHtmlKoko();
            }
        }

        /// <summary>
        /// Asettaa html-näkymän korkeuden lisätietojen tekstiä vastaavaksi, jotta se vie
        /// koko tarvittavan tilan eikä jätä vierityssäätöjä elementin sisälle.
        /// </summary>
        private void AsetaLisatiedotHtmlKoko()
        {
            // Label näkyvyyden muutos sisältää todennäköisesti oikean korkeuden. Se täytyy määrittää webview-näkymän korkeudeksi.
            lblLisatiedot.IsVisible = true;
            // The 40 units are extra room; a label 300 high gives a request of 340. The label is
            // hidden again right after its height is read.
            webLisatiedot.HeightRequest = lblLisatiedot.Height + 40;
            lblLisatiedot.IsVisible = false;
        }

        protected async void AddToCalendar_Clicked(object sender, EventArgs e)
        {
            Action lisaaKalenteriin = async () =>
            {
                await AddToCalendar();
            };

            // On Android the action is handed to AskPermission; on other platforms it runs at
            // once.
            if (Device.RuntimePlatform == Device.Android)
            {
                await DependencyService.Get<ICalendarHandler>().AskPermission(lisaaKalenteriin);
            }
            else
            {
                lisaaKalenteriin?.Invoke();
            }
        }

        private async Task AddToCalendar()
        {
            // Stays 0 when exactly one calendar exists.
            int calendarIndex = 0;
            IList<Calendar> calendars;
            try
            {
                // Any failure while reading calendars, such as missing access, ends with an alert
                // and no event added.
                calendars = await CrossCalendars.Current.GetCalendarsAsync();
            }
            catch (Exception)
            {
                await DisplayAlert(LanguageManager.Labels.Huomio, LanguageManager.Labels.KalenteriinEiOikeuksia, LanguageManager.Labels.Cancel);
                return;
            }

            // With several calendars the user picks one, and -1 means cancelled; with none an
            // alert is shown; with one, index 0 is used.
            if (calendars.Count > 1)
            {
                calendarIndex = await ChooseCalendarAsync(calendars);
                if (calendarIndex == -1)
                {
                    return;
                }
            }
            else if (calendars.Count == 0)
            {
                await DisplayAlert(LanguageManager.Labels.Huomio, LanguageManager.Labels.KalenteriaEiSaatavilla, LanguageManager.Labels.Cancel);
                return;
            }

            // Without an end time the event lasts one hour, so a start at 18:00 ends at 19:00. One
            // default reminder is attached.
            CalendarEvent ev = new CalendarEvent
            {
                Name = _tapahtuma.Nimi,
                Start = _tapahtuma.Alkupvm,
                End = _tapahtuma.Loppupvm ?? _tapahtuma.Alkupvm.AddHours(1),
                Reminders = new List<CalendarEventReminder>() { new CalendarEventReminder() }
            };
            // A blank place or extra info is left unset rather than copied as whitespace.
            if (!string.IsNullOrWhiteSpace(_tapahtuma.Paikka)) { ev.Location = _tapahtuma.Paikka; }
            if (!string.IsNullOrWhiteSpace(_tapahtuma.Lisatiedot)) { ev.Description = _tapahtuma.Lisatiedot; }

            // Lisää kalenteriin
            await CrossCalendars.Current.AddOrUpdateEventAsync(calendars[calendarIndex], ev);
            await DisplayAlert(LanguageManager.Labels.Huomio, LanguageManager.Labels.KalenterimerkintaLisatty, LanguageManager.Labels.Ok);
        }

        private async Task<int> ChooseCalendarAsync(IList<Calendar> calendars)
        {
            List<string> calendarNames = new List<string>();

            // Names are built in the calendars' order, so the returned index also points into the
            // calendars list.
            foreach (Calendar cal in calendars.ToArray())
            {
                calendarNames.Add(cal.Name);
            }

            string action = await DisplayActionSheet(LanguageManager.Labels.ValitseKalenteri, LanguageManager.Labels.Cancel, null, calendarNames.ToArray());
            if (action == LanguageManager.Labels.Cancel)
            {
                return -1;
            }
            // For duplicate names IndexOf returns the first match. A result not among the names
            // gives -1, which the caller treats like a cancel.
            return calendarNames.IndexOf(action);
        }

        /// <summary>
        /// Builds a new source on each read from the current Lisatiedot through Asetukset
        /// formatting.
        /// </summary>
        public HtmlWebViewSource LisatiedotHtml => new HtmlWebViewSource
        {
            Html = Asetukset.MuotoileTapahtumanHtmlSisalto(_tapahtuma.Lisatiedot)
        };

        private void NaytaTiedot()
        {
            TaytaYlaosa(_tapahtuma);

            BindingContext = _tapahtuma;
            // The registration deadline row appears only when a deadline exists.
            stcIlmoPaattyy.IsVisible = _tapahtuma.IlmoittautuminenPaattyy != null;

            bool naytaOsoite = _tapahtuma.Osoite != null;
            stcOsoite.IsVisible = naytaOsoite;
            clOsoite.IsVisible = naytaOsoite;
            // Decided before any tag stripping, so a description that becomes empty after
            // stripping still shows its row.
            bool naytaKuvaus = _tapahtuma.Kuvaus != null;

            // In HTML mode the label renders the markup at the default size. Otherwise each tag is
            // removed, including an unclosed tag at the end, and entities are decoded, so "<b>A
            // &amp; B</b>" becomes "A & B".
            if(Asetukset.TapahtumanKuvausHtmlMuodossa)
            {
                lblKuvaus.TextType = TextType.Html;
                lblKuvaus.FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label));
            }
            else if (naytaKuvaus)
            {
                // Poistetaan html-koodit kun kuvaustiedot ei näytetä webview (html)-näkymässä.
                _tapahtuma.Kuvaus = WebUtility.HtmlDecode(Regex.Replace(_tapahtuma.Kuvaus, "<[^>]*(>|$)", string.Empty));
            }
            // Removes a single trailing carriage return; only one character is dropped.
            if (!string.IsNullOrEmpty(_tapahtuma.Kuvaus) && _tapahtuma.Kuvaus.EndsWith("\r") == true)
            {
                _tapahtuma.Kuvaus = _tapahtuma.Kuvaus.Substring(0, _tapahtuma.Kuvaus.Length - 1);
            }
            
            // Assigned after the cleanup so the label shows the processed value.
            lblKuvaus.Text = _tapahtuma.Kuvaus;

            icoKuvaus.IsVisible = naytaKuvaus;
            stcKuvaus.IsVisible = naytaKuvaus;
            lblKuvaus.IsVisible = naytaKuvaus;
            bool naytaLisatiedot = _tapahtuma.Lisatiedot != null;
            icoLisatiedot.IsVisible = naytaLisatiedot;
            stcLisatiedot.IsVisible = naytaLisatiedot;
            lblLisatiedot.IsVisible = naytaLisatiedot;
            // Overrides the constructor's setting: the web view needs both HTML mode and extra
            // info.
            webLisatiedot.IsVisible = naytaLisatiedot && Asetukset.TapahtumanLisatiedotHtmlMuodossa;
            // Uses IsNullOrEmpty, so a whitespace-only place still shows its row.
            stcPaikka.IsVisible = icoPaikka.IsVisible = !string.IsNullOrEmpty(_tapahtuma.Paikka);

            // Osoite linkitetään karttaan jos osoitetiedot löytyvät.
            if (!string.IsNullOrWhiteSpace(_tapahtuma.Osoite))
            {
                // Only a non-blank address becomes a map link, while its row's visibility above
                // depends only on null.
                UiUtils.CreateMapActionLink(lblOsoite, _tapahtuma.Osoite);
                lblOsoite.Style = Styles.LinkStyle;
            }
        }

        private async Task AsetaIlmoittautumisvalinnat()
        {
            // Requests the registrations for the user's TahoId and this event.
            ApiResult<IEnumerable<Tapahtumailmoittautuminen>> ilmoittautumisResult = await new TapahtumailmoittautuminenWebRepository(Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken).GetAllByEventId(
                KiltaAuthenticationManager.UserData.TahoId, _tapahtuma.Id);

            // If the request fails or registration is off, nothing changes and the button keeps
            // its XAML state.
            if (ilmoittautumisResult.StatusOk && Asetukset.TapahtumaIlmoittautumisenTyyppi != TapahtumaIlmoTyyppi.IlmoittautuminenPois)
            {
                // Extended registration always qualifies; web registration qualifies only when the
                // event has a link.
                if (Asetukset.TapahtumaIlmoittautumisenTyyppi == TapahtumaIlmoTyyppi.LaajennettuIlmoittautuminen ||
                (Asetukset.TapahtumaIlmoittautumisenTyyppi == TapahtumaIlmoTyyppi.WebIlmoittautuminen
                && !string.IsNullOrWhiteSpace(_tapahtuma.WebIlmoLinkki)))
                {
                    // Etsitään mahdollinen aiempi ilmoittautuminen.
                    _ilmoittautuminen = ilmoittautumisResult.Result.Where(x => x.Perunut == null).OrderByDescending(a => a.Luotu).FirstOrDefault();

                    if (_tapahtuma.IlmoittautumistyyppiId != null)
                    {
                        // Asetetaan ilmoittautumispainiketta ilmoittautumistyyppi-kentän perusteella.
                        var ilmoittautumistyyppi = (IlmoittaumisTyyppiIdSkal)_tapahtuma.IlmoittautumistyyppiId.Value;
                        // The button shows only for the KiltaAdmin or Molemmat types.
                        btnIlmoittaudu.IsVisible = ilmoittautumistyyppi == IlmoittaumisTyyppiIdSkal.KiltaAdmin 
                            || ilmoittautumistyyppi == IlmoittaumisTyyppiIdSkal.Molemmat;
                    }
                    else
                    {
                        btnIlmoittaudu.IsVisible = true;
                    }

                    // Näytetään muokkauspainike ilmoittautujana
                    if (_ilmoittautuminen != null)
                    {
                        // With an existing registration, visibility depends only on
                        // IlmoittautuminenMuokattavissa and replaces the type-based choice, and
                        // the text becomes the edit label.
                        btnIlmoittaudu.IsVisible = Asetukset.IlmoittautuminenMuokattavissa;
                        btnIlmoittaudu.Text = LanguageManager.Labels.MuokkaaIlmoittautumistasi;
                    }
                }
            }
        }

        private void Ilmoittaudu_Clicked(object sender, EventArgs e)
        {
            // An event with an alternative URL and the Molemmat type opens that URL and skips the
            // normal flow.
            if (_tapahtuma.PoikkeavaIlmoittautumisUrl != null && _tapahtuma.IlmoittautumistyyppiId != null)
            {
                if (_tapahtuma.IlmoittautumistyyppiId == (int)IlmoittaumisTyyppiIdSkal.Molemmat)
                {
                    Xamarin.Essentials.Browser.OpenAsync(new Uri(KT.Utils.Mobile.WebUtils.FormatUrl(_tapahtuma.PoikkeavaIlmoittautumisUrl, false)));
                    return;
                }
            }

            switch (Asetukset.TapahtumaIlmoittautumisenTyyppi)
            {
                case TapahtumaIlmoTyyppi.LaajennettuIlmoittautuminen:
                    // The edit page receives the current registration, which is null when signing
                    // up for the first time.
                    Navigation.PushAsync(new TapahtumailmoittautuminenEdit(_tapahtuma, _ilmoittautuminen));
                    break;
                case TapahtumaIlmoTyyppi.WebIlmoittautuminen:
                    // The web registration link is formatted and opened in the browser without
                    // awaiting.
                    Xamarin.Essentials.Browser.OpenAsync(new Uri(KT.Utils.Mobile.WebUtils.FormatUrl(_tapahtuma.WebIlmoLinkki, false)));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Täyttää sivun yläosan, normilisukeissa ei mitään.
        /// </summary>
        /// <param name="t">Tapahtuma</param>
        protected virtual void TaytaYlaosa(Tapahtuma t)
        {
            // The base page passes null, so nothing is inserted; subclasses supply their own view.
            MuodostaYlaosa(null);
        }

        protected virtual void MuodostaYlaosa(View v)
        {
            if (v != null)
            {
                // Index 0 places the view before the existing children.
                ylaosa.Children.Insert(0, v);
            }
        }
    }
}
