/*
 * Presents one member-benefit provider and lets the user use its benefit or join its raffle. The
 * display properties are all derived from the wrapped TahoJasenpalvelukuvaus, chiefly its Tyyppi
 * and KayttoKertoja. A KayttoKertoja of zero marks the benefit as used, which greys the button,
 * dims the image and changes the button text. KaytaTarjousCommand calls the web API, updates
 * KayttoKertoja locally from the result, and then raises change notifications so bound views
 * re-read those derived values. Navigation is taken from the application's main page once, at
 * construction.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.WebApi;
using KiltaMobiili.Views;

namespace KiltaMobiili.ViewModels
{
    public class PalveluntarjoajaViewModel : ViewModelBase
    {
        readonly INavigation _navigation;
        ImageSource _imageSource;
        /// <summary>
        /// Receives IsBusy while an API call runs. It must be supplied whenever a limited benefit
        /// is confirmed or a raffle is entered, because both paths set it without a null check.
        /// </summary>
        readonly ViewModelBase _rootViewModel;
        bool naytaEtulinkki;

        public PalveluntarjoajaViewModel(TahoJasenpalvelukuvaus palveluntarjoaja, ViewModelBase rootViewModel = null)
        {
            _rootViewModel = rootViewModel;
            Palveluntarjoaja = palveluntarjoaja;
            // Captured once, so NaytaEdutCommand does not see a later replacement of MainPage.
            _navigation = Xamarin.Forms.Application.Current.MainPage.Navigation;
        }

        public string OrganisaationNimi
        {
            get
            {
                // Trimmed for display; a null name becomes an empty string.
                return this.Palveluntarjoaja.TarjoajanNimi?.Trim() ?? "";
            }
            set
            {
                // The setter stores the value as given, without trimming.
                this.Palveluntarjoaja.TarjoajanNimi = value;
            }
        }
        public string Kuvaus
        {
            get
            {
                return this.Palveluntarjoaja.Kuvaus;
            }
            set
            {
                this.Palveluntarjoaja.Kuvaus = value;
            }
        }

        public bool NaytaEtulinkki
        {
            // Usually updated as a side effect of reading EdutlistauksenLinkkiTeksti. The setter
            // raises the change notification the view needs.
            get { return naytaEtulinkki; }
            set
            {
                naytaEtulinkki = value;
                OnPropertyChanged(nameof(NaytaEtulinkki));
            }
        }

        public bool NaytaKaytaTarjous
        {
            get
            {
                // True for every type except Yleinen and Ilmainen, which KaytaTarjousCommand
                // ignores.
                return this.Palveluntarjoaja.Tyyppi != JasenetuTyyppi.Yleinen &&
                       this.Palveluntarjoaja.Tyyppi != JasenetuTyyppi.Ilmainen;
            }
        }

        // Tällä määritellään käytä tai osallistu arvontaan -buttonin väri.
        // Jos etu on käytetty, se värjätään harmaalla.
        public Color NapinVari
        {
            get {
                // The raffle branch returns the raffle colour and the non-raffle branch returns
                // the limited colour; zero uses gives the used colour for both.
                if (this.Palveluntarjoaja.Tyyppi == JasenetuTyyppi.Arvonta)
                {
                    // Example: a raffle with KayttoKertoja 1 gets the raffle colour. After the
                    // user enters, the command sets the count to 0 and the used colour applies.
                    if (Palveluntarjoaja.KayttoKertoja == 0)
                        return Asetukset.Tyyli.JasenedutKaytettyTaustavari;
                    else
                        return Asetukset.Tyyli.JasenedutArvontaTaustavari;
                }
                else
                {
                    if (Palveluntarjoaja.KayttoKertoja == 0)
                        return Asetukset.Tyyli.JasenedutKaytettyTaustavari;
                    else
                        return Asetukset.Tyyli.JasenedutRajoitettuEtuTaustavari;
                }
            }
        }
        public string KaytaEtuNapinTeksti
        {
            get
            {
                // Raffles show the join text whatever KayttoKertoja is. Other types switch to the
                // used text when the count reaches zero.
                if (this.Palveluntarjoaja.Tyyppi != JasenetuTyyppi.Arvonta)
                {
                    if(this.Palveluntarjoaja.KayttoKertoja != 0)
                    {
                        return Asetukset.Tekstit.KaytaEtuPainike.ToUpper();
                    }
                    else
                    {
                        // The used text is a format string whose first placeholder receives the
                        // current local time, in the pattern dd.MM.yyyy H:mm, taken when the
                        // property is read.
                        return string.Format(Asetukset.Tekstit.KaytettyEtuPainike.ToUpper(), DateTime.Now.ToString("dd.MM.yyyy H:mm"));
                    }
                }
                return Asetukset.Tekstit.OsallistuArvontaanPainike.ToUpper();
            }
        }

        /// <summary>
        /// Käytetyn edun merkkinä harmaalla himmennetään jasenedun ikoni ja arvonta -nauha.
        /// </summary>
        public bool HimmennaVarit
        {
            get {
                // Yleinen and Ilmainen benefits are never dimmed, even with zero uses.
                return NaytaKaytaTarjous && this.Palveluntarjoaja.KayttoKertoja == 0;
            }

        }

        public double ImageOpacity
        {
            // Unlike HimmennaVarit, this dims the image for any type whose KayttoKertoja is zero.
            get { return this.Palveluntarjoaja.KayttoKertoja == 0 ? 0.3 : 1; }
        }

        public bool OnkoEtujaMerkitty
        {
            get { return this.Palveluntarjoaja.OnkoEtujaMerkitty; }
            set { this.Palveluntarjoaja.OnkoEtujaMerkitty = value; }
        }

        public string EdutlistauksenLinkkiTeksti
        {
            get
            {
                var text = "";
                // Only Yleinen and Ilmainen get a link text, and for them the branches are tried
                // in order. With the feature setting off, the browse text is used and the link is
                // shown only if a Url exists. Otherwise a Url gives the go-to-service text, a
                // marked benefit gives the read-more text, and anything else hides the link with
                // empty text.
                if (this.Palveluntarjoaja.Tyyppi == JasenetuTyyppi.Yleinen ||
                    this.Palveluntarjoaja.Tyyppi == JasenetuTyyppi.Ilmainen)
                {
                    if (!Asetukset.JasenpalveluntarjoajanEdutKaytossa)
                    {
                        NaytaEtulinkki = !string.IsNullOrEmpty(this.Palveluntarjoaja.Url);
                        text = Asetukset.Tekstit.TutustuEtuihinPainike.ToUpper();
                    }
                    else if (!string.IsNullOrEmpty(this.Palveluntarjoaja.Url))
                    {
                        NaytaEtulinkki = true;
                        text = Asetukset.Tekstit.SiirryPalveluun.ToUpper();
                    }
                    else if(OnkoEtujaMerkitty)
                    {
                        NaytaEtulinkki = true;
                        text = Asetukset.Tekstit.LueLisaa.ToUpper();
                    }
                    else
                    {
                        NaytaEtulinkki = false;
                    }

                    return text;
                }

                // Every other type hides the link. NaytaEtulinkki is refreshed whenever this
                // getter runs.
                NaytaEtulinkki = false;
                return string.Empty;
            }
        }

        public Command NaytaEdutCommand
        {
            get
            {
                // A new command is built on every read, and the Url test is made at that moment. A
                // non-blank Url is opened through UiUtils; otherwise the benefits page is pushed
                // for this provider.
                if (!String.IsNullOrWhiteSpace(this.Palveluntarjoaja.Url))
                {
                    return new Xamarin.Forms.Command(async () =>
                    {
                        await UiUtils.OpenUriAsync(this.Palveluntarjoaja.Url);
                    });
                }
                else
                {
                    return new Xamarin.Forms.Command(async () =>
                    {
                        await _navigation.PushAsync(new Jasenedut(Palveluntarjoaja));
                    });
                }
            }
       }

        public Command KaytaTarjousCommand
        {
            get
            {
                // Also rebuilt on every read. The closure reads Tyyppi when it runs, not when it
                // is built.
                return new Xamarin.Forms.Command(async () =>
                    {
                        switch(this.Palveluntarjoaja.Tyyppi)
                        {
                            // Yleiset edut aukeaa edut-sivulle painikkeesta
                            case JasenetuTyyppi.Yleinen:
                                break;
                            // ilmaiset edut ovat passiivisia
                            case JasenetuTyyppi.Ilmainen:
                                break;

                            // Rajoitetun edun käyttö varmistetaan käyttäjältä ennen lunastusta
                            case JasenetuTyyppi.Rajoitettu:
                                bool shouldRedeem = false;
                                string userMessage = "";

                                // With more than one use left, the message also shows how many
                                // uses remain after this one: KayttoKertoja 3 passes 2. Otherwise
                                // the plain confirmation, without a count, is used.
                                if (this.Palveluntarjoaja.KayttoKertoja > 1 )
                                {
                                    userMessage = string.Format(LanguageManager.Messages.MultiJasenedunVarmistus, OrganisaationNimi, this.Palveluntarjoaja.KayttoKertoja - 1);
                                } else
                                {
                                    userMessage = string.Format(LanguageManager.Messages.JasenedunVarmistus, OrganisaationNimi);
                                }

                                shouldRedeem = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                                    LanguageManager.Labels.Huomio,
                                    userMessage,
                                    LanguageManager.Labels.Ok, LanguageManager.Labels.Cancel);

                                // Cancelling skips the API call and the busy state, but the
                                // notifications after the switch still fire.
                                if (shouldRedeem)
                                {
                                    // Set before the repository is built, so the busy indicator
                                    // covers the whole call. It is cleared after the result alert
                                    // is closed.
                                    _rootViewModel.IsBusy = true;
                                    var jasenRepository = new JasenetukategoriaWebRepository(
                                        Asetukset.WebApiUrl, KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken,
                                            KiltaAppContext.KiltaAuthenticationManager.UserData.TahoId, 
                                            AsetuksetBase.HaeAsetukset().KielitukiKaytossaJaseneduissa, 
                                            LanguageManager.SelectedLanguage.Value);

                                    var apiResult = await jasenRepository.KaytaJasenetu(this.Palveluntarjoaja.Id, KiltaAppContext.KiltaAuthenticationManager.UserData.TahoId);

                                    if (apiResult.StatusOk)
                                    {
                                        // The local count follows the server. For example, 1
                                        // becomes 0, which greys the button and dims the image
                                        // once the notifications below run.
                                        this.Palveluntarjoaja.KayttoKertoja--;

                                        await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                                            LanguageManager.Labels.JasenetuKaytettyFeedbackTitle,
                                            LanguageManager.Messages.JasenetuFeedback,
                                            LanguageManager.Labels.Ok
                                        );
                                    }
                                    else if (apiResult.HttpStatusCode == HttpStatusCode.Conflict)
                                    {
                                        // Jäsenedun käyttäminen merkattu käytetyksi, mutta sitä ei vielä päivitetty
                                        this.Palveluntarjoaja.KayttoKertoja = 0;
                                        await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                                            LanguageManager.Labels.Virhe,
                                            LanguageManager.Labels.JasenetuKaytettyLoppuun,
                                            LanguageManager.Labels.Ok
                                        );
                                    }
                                    else
                                    {
                                        // Other failures leave KayttoKertoja unchanged, so the
                                        // user can try again.
                                        await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                                            LanguageManager.Labels.Virhe,
                                            LanguageManager.Labels.EdunKayttaminenEpaonnistui,
                                            LanguageManager.Labels.Ok
                                        );
                                    }
                                    _rootViewModel.IsBusy = false;
                                }

                                break;

                            // Arvonta: varmistetaan osallistuminen arvontaan
                            case JasenetuTyyppi.Arvonta:
                                // Raffles are entered without a confirmation dialog, using the
                                // same API call as limited benefits.
                                _rootViewModel.IsBusy = true;
                                var repo = new JasenetukategoriaWebRepository(Asetukset.WebApiUrl, KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken, KiltaAppContext.KiltaAuthenticationManager.UserData.TahoId, AsetuksetBase.HaeAsetukset().KielitukiKaytossaJaseneduissa, LanguageManager.SelectedLanguage.Value);
                                var arvontaResult = await repo.KaytaJasenetu(this.Palveluntarjoaja.Id, KiltaAppContext.KiltaAuthenticationManager.UserData.TahoId);
                                if (arvontaResult.StatusOk)
                                {
                                    // Success and conflict both set the count to zero, so the
                                    // button takes the used colour while the join text stays.
                                    this.Palveluntarjoaja.KayttoKertoja = 0;
                                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                                               LanguageManager.Labels.OnneaArvontaan,
                                               null,
                                               LanguageManager.Labels.Ok);
                                }
                                else if(arvontaResult.HttpStatusCode == HttpStatusCode.Conflict)
                                {
                                    // Arvonta merkattu käytetyksi, mutta sitä ei vielä päivitetty
                                    this.Palveluntarjoaja.KayttoKertoja = 0;
                                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                                        LanguageManager.Labels.Virhe,
                                        LanguageManager.Labels.ArvontaanJoOsallistuttu,
                                        LanguageManager.Labels.Ok
                                    );
                                } else
                                {
                                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                                        LanguageManager.Labels.Virhe,
                                        LanguageManager.Labels.ArvontaanOsallistuminenEpaonnistui,
                                        LanguageManager.Labels.Ok
                                    );
                                }
                                _rootViewModel.IsBusy = false;
                                break;
                        }

                        // Raised after every branch, including Yleinen, Ilmainen and a cancelled
                        // confirmation, because the bound button and image re-read these derived
                        // values only when notified.
                        OnPropertyChanged(nameof(KaytaEtuNapinTeksti));
                        OnPropertyChanged(nameof(ImageOpacity));
                        OnPropertyChanged(nameof(NapinVari));
                        OnPropertyChanged(nameof(HimmennaVarit));
                    });
                }
        }

        public ImageSource ImageSource
        {
            get
            {
                // Cached once created. If both KuvaUrl and Kuva are missing, or creation fails,
                // the field stays null and the next read tries again.
                if (_imageSource == null)
                {
                    // KuvaUrl takes priority over the embedded bytes. A URL that is not absolute
                    // makes the Uri constructor throw, and the catch leaves no image rather than
                    // falling back to Kuva.
                    if (!string.IsNullOrWhiteSpace(this.Palveluntarjoaja.KuvaUrl))
                    {
                        try
                        {
                            // Caching is off here, unlike in the membership-card view model, so
                            // the image is fetched again rather than served from the image cache.
                            _imageSource = new UriImageSource
                            {
                                Uri = new Uri(this.Palveluntarjoaja.KuvaUrl, UriKind.Absolute),
                                CachingEnabled = false
                            };
                        }
                        catch (Exception)
                        {
                            _imageSource = null;
                        }
                    }
                    else if (this.Palveluntarjoaja.Kuva != null && this.Palveluntarjoaja.Kuva.Length > 0)
                    {
                        try {
                            _imageSource = new StreamImageSource
                            {
                                Stream = (token) => {
                                    // Each request gets a fresh MemoryStream over the same byte
                                    // array, so the source can be loaded more than once.
                                    return System.Threading.Tasks.Task.FromResult((System.IO.Stream)new System.IO.MemoryStream(this.Palveluntarjoaja.Kuva));
                                }
                            };
                        }
                        catch (Exception)
                        {
                            _imageSource = null;
                        }
                    }
                }
                return _imageSource;
            }

            set
            {
                _imageSource = value;
                OnPropertyChanged(nameof(ImageSource));
            }
        }

        public bool ShowImage
        {
            get {
                // True whenever a URL or image bytes exist, whether or not ImageSource could build
                // a source from them.
                return (!string.IsNullOrWhiteSpace(this.Palveluntarjoaja.KuvaUrl) || (this.Palveluntarjoaja.Kuva != null && this.Palveluntarjoaja.Kuva.Length > 0));
            }
        }

        /// <summary>
        /// KaytaTarjousCommand changes this object's KayttoKertoja in place.
        /// </summary>
        public TahoJasenpalvelukuvaus Palveluntarjoaja { get; }
    }
}
