/*
 * Builds the signed-in home page, with its menu, survey button and membership card. The
 * constructor creates the view models, subscribes to survey changes and, for an authenticated
 * user, sets up the toolbar, menu template, card tap handling and card faces; otherwise it calls
 * DenyAccess. OnAppearing starts loading news, notices, messages and surveys according to settings
 * flags, and OnDisappearing stops the matching timers. A survey flows from the view model's
 * OnkoKyselya change to an animated button, which keeps breathing until the survey is answered,
 * then shrinks away and asks the view model for the next survey. Tapping the card either flips it
 * between its front and back containers or opens a separate card page.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using Newtonsoft.Json;
using System;
using System.Linq;
using KiltaMobiili.Asetukset;
using KiltaMobiili.Language;
using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.CustomControls;
using Plugin.Calendars;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Etusivu : BaseContentPage {

        /// <summary>
		/// jäsenkortin kierron math mukailtu esimerkistä
		/// </summary>
		double cardRotate = 0;
        /// <summary>
        /// Set while a card flip runs so that taps during the flip are ignored; cardRotate adds 90
        /// degrees per half-flip and is reset after a full turn.
        /// </summary>
        bool isAnimating = false;
        /// <summary>
        /// Holds the current survey button; NaytaKysely replaces it, and the breathing and hiding
        /// animations read and change this field rather than a local.
        /// </summary>
        Button kyselyButton;

        public Etusivu() {
            NavigationPage.SetHasBackButton(this, false);
            this.InitializeComponent();
            // TahoViewModel must exist before EtusivuViewModel because it is passed into it, and
            // the PropertyChanged subscription comes before any loading so a later survey still
            // reaches NaytaKysely.
            TahoViewModel = CreateViewModel(KiltaAuthenticationManager.UserData, Asetukset);
            EtusivuViewModel = CreatePageViewModel(KiltaAuthenticationManager, TahoViewModel);
            EtusivuViewModel.PropertyChanged += EtusivuViewModel_PropertyChanged;
            BindingContext = this;
            UutislohkoViewModel = new UutislohkoViewModel(this);
            // An unauthenticated user gets no toolbar, menu or card setup, but the ad URL below is
            // still loaded.
            if (KiltaAuthenticationManager.UserIsAuthenticated) {
                AlustaSivu();
                MuodostaYlaosa();
            }
            else {
                DenyAccess();
            }
            if (Asetukset.MainoksetKaytossa) {
                LueMainosUrl();
            }
        }

        /// <summary>
        /// Virtual factory called from the base constructor, so an override runs before the derived
        /// class's own constructor body has run.
        /// </summary>
        protected virtual EtusivuViewModel CreatePageViewModel(KiltaAuthenticationManager authManager, TahoViewModel tahoViewModel) {
            return new EtusivuViewModel(authManager, tahoViewModel);
        }

        protected virtual TahoViewModel CreateViewModel(Taho userData, AsetuksetBase asetukset) {
            return new TahoViewModel(userData, asetukset);
        }

        /// <summary>
        /// Runs after AlustaSivu; the QR step is an empty hook here, so only the card is built
        /// unless a subclass overrides it.
        /// </summary>
        protected virtual void MuodostaYlaosa() {
            MuodostaQrKoodi(qrCodePlaceholder);
            MuodostaJasenkortti(jasenkorttiContainerEtu, jasenkorttiContainerTaka, jasenkorttiImg, jasenkorttiImgTaka);
        }

        /// <summary>
        /// Reacts only when OnkoKyselya turns true; PiilotaKysely setting it to false does not
        /// rebuild the button.
        /// </summary>
        void EtusivuViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if (e.PropertyName == nameof(EtusivuViewModel.OnkoKyselya) && EtusivuViewModel.OnkoKyselya) {
                NaytaKysely();
            }
        }

        /// <summary>
        /// Each call adds another toolbar item and another gesture recognizer, so it is meant to
        /// run once per page; one recognizer is shared by both card faces so tapping either face
        /// flips the card.
        /// </summary>
        public void AlustaSivu() {
            ToolbarItems.Add(new ToolbarItem(LanguageManager.Labels.Valinnat, Asetukset.Kuvakansio + "more.png", AvaaValikko, ToolbarItemOrder.Primary, 0));
            // When a background image is configured, the top area becomes transparent instead of
            // keeping its own color.
            if (!string.IsNullOrWhiteSpace(Asetukset.Taustakuva)) {
                ylaosa.BackgroundColor = Color.Transparent;
            }
            lstPaavalikko.ItemTemplate = CreateMenuItemTemplate();
            MuodostaPaavalikko();
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += tgr_Tapped;
            jasenkorttiContainerEtu.GestureRecognizers.Add(tapGestureRecognizer);
            jasenkorttiContainerTaka.GestureRecognizers.Add(tapGestureRecognizer);
        }

        public TahoViewModel TahoViewModel { get; set; }

        public EtusivuViewModel EtusivuViewModel { get; set; }

        public UutislohkoViewModel UutislohkoViewModel { get; set; }

        protected Image Jasenkorttikuva {
            get { return this.jasenkorttiImg; }
        }

        protected Image JasenkorttikuvaTakapuoli {
            get { return this.jasenkorttiImgTaka; }
        }

        /// <summary>
        /// Card is five sixths of the screen width with a 0.64 height ratio; for a width of 360
        /// this gives 300 wide, 192 tall, and 255 for text width.
        /// </summary>
        public double JasenkortinLeveys {
            get { return UiUtils.GetScreenWidth() / 6 * 5; }
        }

        public double JasenkortinKorkeus {
            get { return UiUtils.GetScreenWidth() / 6 * 5 * 0.64; }
        }

        public double TekstinLeveys {
            get { return UiUtils.GetScreenWidth() / 6 * 5 * 0.85; }
        }

        /// <summary>
        /// Hands the card containers, front image and current user data to Jasenkorttibuilder; the
        /// constructor does not wait for this to finish.
        /// </summary>
        protected virtual async void MuodostaJasenkortti(RelativeLayout containerEtu, RelativeLayout containerTaka, Image image, Image imageTaka) {
            var userdata = KiltaAuthenticationManager.UserData;
            await Jasenkorttibuilder.MuodostaJasenkortti(containerEtu, containerTaka, image, userdata, Asetukset);
        }

        /// <summary>
        /// Empty hook for subclasses that place a QR code on the page.
        /// </summary>
        protected virtual void MuodostaQrKoodi(Grid qrCodeContainer) {
        }

        /// <summary>
        /// Fetches the association images for the user's TahoId and places each one on the card
        /// front, numbering positions from 1 in the order returned.
        /// </summary>
        private async void NaytaLogot() {
            var response = await new YhdistyskuvaWebRepository(Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken).GetAll(KiltaAuthenticationManager.UserData.TahoId);
            var kuvat = response.Result;
            int count = 1;
            foreach (var kuva in kuvat) {
                AsetaLogotKorttiin(kuva, count);
                count++;
            }
        }

        private void AsetaLogotKorttiin(Yhdistyskuva kuva, int count) {
            Asetukset.LisaaYhdistyskuvaJasenkorttiin(this.jasenkorttiContainerEtu, kuva, count);
        }

        /// <summary>
        /// Ads use four sixths of the width at the same 0.64 ratio; a width of 360 gives 240 by
        /// 153.6.
        /// </summary>
        public double MainoksenLeveys {
            get {
                return UiUtils.GetScreenWidth() / 6 * 4;
            }
        }

        public double MainoksenKorkeus {
            get { return UiUtils.GetScreenWidth() / 6 * 4 * 0.64; }
        }

        /// <summary>
        /// Button starts at height 0, scale 0 and transparent text; over 2000 ms the height grows
        /// to 40 and the scale to 1, while the text fades in from 30 percent of the run (600 ms) to
        /// the end. Clearing kyselyosa first keeps only one survey button shown.
        /// </summary>
        private void NaytaKysely() {
            kyselyButton = new Button { Text = EtusivuViewModel.Kysely.Title, BorderColor = Asetukset.Tyyli.IkoniVari, BorderWidth = 2.1, CornerRadius = 15 };
            kyselyButton.HeightRequest = 0;
            kyselyButton.Scale = 0;
            kyselyButton.BackgroundColor = Asetukset.Tyyli.Taustavari;
            kyselyButton.TextColor = Asetukset.Tyyli.MainMenuTekstivari;
            kyselyButton.Clicked += Handle_Kyselyt_Clicked;
            kyselyosa.Children.Clear();
            kyselyosa.Children.Add(kyselyButton);

            var animation = new Animation();
            animation.Add(0, 1, new Animation(d => { kyselyButton.HeightRequest = d; }, kyselyButton.HeightRequest, 40, Easing.CubicInOut));
            animation.Add(0, 1, new Animation(d => { kyselyButton.Scale = d; }, kyselyButton.Scale, 1, Easing.CubicOut));

            // Original text color is captured before its alpha is zeroed, so the fade ends on the
            // configured color.
            var targetColor = kyselyButton.TextColor;
            kyselyButton.TextColor = new Color(targetColor.R, targetColor.G, targetColor.B, 0);
            animation.Add(0.3, 1, new Animation(d => { kyselyButton.TextColor = new Color(targetColor.R, targetColor.G, targetColor.B, d); }, 0, 1, Easing.CubicInOut));

            // Frames every 16 ms for 2000 ms; when finished, the button switches to the repeating
            // breathing animation.
            animation.Commit(kyselyButton, "ilmestyminen", 16, 2000, finished: (d, b) => AsetaHengitysAnimaatio());
            kyselyosa.IsVisible = true;
        }

        /// <summary>
        /// Arguments are evaluated left to right, so the first half goes from the current scale (1)
        /// to 0.94 and the second half from 0.94 back to 1, two seconds each in a 4000 ms cycle.
        /// </summary>
        private void AsetaHengitysAnimaatio() {
            var animation = new Animation();
            animation.Add(0, 0.5, new Animation(d => { kyselyButton.Scale = d; }, kyselyButton.Scale, kyselyButton.Scale = 0.94, Easing.SinInOut));
            animation.Add(0.5, 1, new Animation(d => { kyselyButton.Scale = d; }, kyselyButton.Scale, kyselyButton.Scale = 1, Easing.SinInOut));
            // Repeat callback runs after each cycle and keeps breathing until the survey is marked
            // answered; it then starts the hide animation and returns false to stop repeating.
            animation.Commit(kyselyButton, "hengitys", 16, 4000, null, null, () => {
                if (EtusivuViewModel.Kysely.IsAnswered) {
                    PiilotaKysely();
                    return false;
                }
                return true;
            });
        }

        /// <summary>
        /// Height and scale fall to 0 over 2000 ms, while the text fades out during the first 70
        /// percent (1400 ms).
        /// </summary>
        private void PiilotaKysely() {
            var animation = new Animation();
            animation.Add(0, 1, new Animation(d => { kyselyButton.HeightRequest = d; }, kyselyButton.HeightRequest, 0, Easing.CubicInOut));
            animation.Add(0, 1, new Animation(d => { kyselyButton.Scale = d; }, kyselyButton.Scale, 0, Easing.CubicIn));

            var targetColor = kyselyButton.TextColor;
            kyselyButton.TextColor = new Color(targetColor.R, targetColor.G, targetColor.B, 1);
            animation.Add(0, 0.7, new Animation(d => { kyselyButton.TextColor = new Color(targetColor.R, targetColor.G, targetColor.B, d); }, 1, 0, Easing.CubicInOut));

            // Only after the button has fully shrunk is OnkoKyselya cleared and the next survey
            // requested, which may set OnkoKyselya true again and build a new button.
            animation.Commit(kyselyButton, "poistuminen", 16, 2000, finished: (d, b) => {
                EtusivuViewModel.OnkoKyselya = false;
                EtusivuViewModel.OtaSeuraavaKyselyKäsittelyyn();
            });
        }

        protected virtual async void LueMainosUrl() {
            await EtusivuViewModel.LataaMainosUrl();
        }

        protected virtual async void MuodostaPaavalikko() {
        }

        private async void AvaaValikko() {
            await UiUtils.NaytaToimintovalikko(this, KiltaAuthenticationManager);
        }

        /// <summary>
        /// With a code on the card back, a tap flips the card; otherwise it opens the card page.
        /// </summary>
        protected virtual async void tgr_Tapped(object sender, EventArgs e) {
            if (Asetukset.ViivakoodiKortinTakana || Asetukset.QrKoodiKortinTakana) {
                if (!isAnimating) {
                    isAnimating = true;
                    // Trace of a first tap: front turns to 90 and back to 270, which is edge-on,
                    // so visibility is swapped; then front turns to 180 and back to 360. The back
                    // is always 180 degrees ahead, so it faces the viewer when the front faces
                    // away; only the front rotation is awaited, and the back runs alongside it.
                    cardRotate += 90;
                    jasenkorttiContainerTaka.RotateYTo(cardRotate + 180, 200, Easing.CubicIn);
                    await jasenkorttiContainerEtu.RotateYTo(cardRotate, 200, Easing.CubicIn);
                    jasenkorttiContainerEtu.IsVisible = !jasenkorttiContainerEtu.IsVisible;
                    jasenkorttiContainerTaka.IsVisible = !jasenkorttiContainerEtu.IsVisible;
                    cardRotate += 90;
                    jasenkorttiContainerTaka.RotateYTo(cardRotate + 180, 200, Easing.CubicOut);
                    await jasenkorttiContainerEtu.RotateYTo(cardRotate, 200, Easing.CubicOut);

                    // After the second tap the angles reach 360 and 540; they are snapped back to
                    // 0 and 180 with zero duration, which looks identical and keeps the angles
                    // from growing.
                    if (cardRotate == 360) {
                        cardRotate = 0;
                        jasenkorttiContainerTaka.RotateYTo(cardRotate + 180, 0);
                        await jasenkorttiContainerEtu.RotateYTo(cardRotate, 0);
                    }

                    isAnimating = false;
                }
            }
            else {
                await Navigation.PushAsync(Asetukset.PageManager.GetCardPage());
            }
        }

        /// <summary>
        /// Order of precedence: a page from the item's factory, then its URL in the system browser,
        /// then its Action; a factory that returns null falls through to the URL.
        /// </summary>
        protected async void LstPaavalikko_Tapped(object sender, ItemTappedEventArgs e) {
            var tappeditem = (MainMenuItem)e.Item;

            var navPage = tappeditem.GetNavigationPageFunction?.Invoke();
            if (navPage != null) {
                await Navigation.PushAsync(navPage);
            }
            else if (!string.IsNullOrEmpty(tappeditem.NavigateUrl)) {
                await Browser.OpenAsync(new Uri(tappeditem.NavigateUrl));
            }
            else {
                tappeditem.Action?.Invoke();
            }
        }

        /// <summary>
        /// Button is disabled so the survey cannot be opened twice, and the background timer is
        /// stopped with the survey flag raised while it is shown.
        /// </summary>
        protected void Handle_Kyselyt_Clicked(object sender, EventArgs e) {
            (sender as Button).IsEnabled = false;
            EtusivuViewModel.TaustaTimerEnabled = false;
            SurveyManager.KyselyTyonAlla = true;
            // On completion the survey is marked answered, which makes the breathing loop hide the
            // button; the answer is then reported to the server for this TahoId, the flag is
            // cleared and scheduled queries restart if enabled. On cancel, only the button is
            // re-enabled.
            EtusivuViewModel.Kysely.Show(async (completed) => {
                if (completed) {
                    EtusivuViewModel.Kysely.IsAnswered = true;
                    //lähetä vastaus
                    await new KyselytWebRepository(Asetukset.WebApiUrl, KiltaAppContext.Current.KiltaAuthenticationManager.AuthenticationToken).SetAnsweredAsync(EtusivuViewModel.Kysely.SurveyKiltaId, EtusivuViewModel.Kysely.SurveyHash, KiltaAppContext.Current.KiltaAuthenticationManager.UserData.TahoId);
                    SurveyManager.KyselyTyonAlla = false;
                    if (Asetukset.AjastetutHautKaytossa) {
                        EtusivuViewModel.KäynnistäAjastetutKyselyt();
                    }
                }
                else {
                    (sender as Button).IsEnabled = true;
                }
            }, KiltaAuthenticationManager.UserData.TahoId);
        }

        /// <summary>
        /// When returning to the start page is not enabled and more pages are stacked, the bottom
        /// page is removed before the default back handling runs.
        /// </summary>
        protected override bool OnBackButtonPressed() {
            if (!Asetukset.OnkoAloitusetusivupaluuKaytossa && Navigation.NavigationStack.Count > 1) {
                Navigation.RemovePage(Navigation.NavigationStack.First());
            }
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Menu items are reset on every appearance; news, news block and notices are awaited one
        /// after another, and scheduled queries, messages and surveys start only after those loads
        /// finish.
        /// </summary>
        protected override async void OnAppearing() {
            base.OnAppearing();

            EtusivuViewModel.SetMainMenuItems();
            if (Asetukset.VaihtuvatUutisotsikotPaavalikossa) {
                await EtusivuViewModel.LataaUutiset(Asetukset.UutisetRSSFeedUrl);
            }
            if (Asetukset.UutislohkoEtusivulla) {
                await UutislohkoViewModel.LataaUutislohkonUutiset(Asetukset.UutisetRSSFeedUrl);
            }
            if (Asetukset.HuomiotKaytossa) {
                await EtusivuViewModel.LataaHuomiot();
            }
            if (Asetukset.AjastetutHautKaytossa) {
                EtusivuViewModel.KäynnistäAjastetutKyselyt();
            }
            if (Asetukset.ViestitKaytossa) {
                EtusivuViewModel.LataaViestit();
            }
            if (Asetukset.KyselytKaytossa) {
                EtusivuViewModel.LataaKyselyt();
            }
        }

        /// <summary>
        /// Stops the timers started in OnAppearing for news, news block and scheduled queries;
        /// message and survey loading have no counterpart here.
        /// </summary>
        protected override void OnDisappearing() {
            base.OnDisappearing();
            if (Asetukset.VaihtuvatUutisotsikotPaavalikossa) {
                EtusivuViewModel.StopTimer();
            }
            if (Asetukset.UutislohkoEtusivulla) {
                UutislohkoViewModel.StopTimer();
            }
            if (Asetukset.AjastetutHautKaytossa) {
                EtusivuViewModel.TaustaTimerEnabled = false;
            }
        }

        /// <summary>
        /// Each row is built in code as a 40-wide icon column beside a column with a title line
        /// (title, title icon, notification) and an animated description; styles are looked up when
        /// each row is created.
        /// </summary>
        private DataTemplate CreateMenuItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var itemLayout = new StackLayout
                {
                    Padding = new Thickness(10, 5, 5, 10),
                    Orientation = StackOrientation.Horizontal,
                    Style = (Style)FindResource("MainMenuItem")
                };

                var iconLayout = new StackLayout
                {
                    Margin = new Thickness(0, 6, 0, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Start,
                    WidthRequest = 40
                };

                var iconLabel = new CustomLabel
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    Style = (Style)FindResource("BasicIcon"),
                    VerticalTextAlignment = TextAlignment.Center,
                    WidthRequest = 40
                };
                iconLabel.SetBinding(Label.TextProperty, "Kuvake");
                iconLayout.Children.Add(iconLabel);
                itemLayout.Children.Add(iconLayout);

                var contentLayout = new StackLayout
                {
                    Padding = new Thickness(5, 5, 5, 5),
                    Spacing = 1
                };

                var titleLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                var titleLabel = new Label();
                titleLabel.SetBinding(VisualElement.StyleProperty, "MainMenuItemStyle");
                titleLabel.SetBinding(Label.TextProperty, "Otsikko");
                titleLayout.Children.Add(titleLabel);

                var titleIconLabel = new CustomLabel
                {
                    FontAttributes = FontAttributes.None,
                    FontSize = Device.GetNamedSize(NamedSize.Default, typeof(CustomLabel)),
                    Style = (Style)FindResource("BasicIcon")
                };
                titleIconLabel.SetBinding(Label.TextProperty, "OtsikkoIcon");
                titleLayout.Children.Add(titleIconLabel);

                var notificationLabel = new Label
                {
                    Style = (Style)FindResource("MainMenuNotification")
                };
                notificationLabel.SetBinding(Label.TextProperty, "Notification");
                titleLayout.Children.Add(notificationLabel);
                contentLayout.Children.Add(titleLayout);

                var descriptionLayout = new StackLayout
                {
                    MinimumHeightRequest = 20
                };

                var descriptionLabel = new AnimatedLabel();
                descriptionLabel.SetBinding(AnimatedLabel.AnimatedTextProperty, "Kuvaus");
                // Description animation is disabled when VaihtuvaTeksti is false, through the
                // inverting converter.
                descriptionLabel.SetBinding(AnimatedLabel.AnimationDisabledProperty,
                    new Binding("VaihtuvaTeksti", converter: (IValueConverter)FindResource("InvertBooleanConverter")));
                descriptionLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(AnimatedLabel));
                // Path is resolved against the row's item, not against the page.
                descriptionLabel.SetBinding(Label.TextColorProperty, "Asetukset.Tyyli.MainMenuTekstivari");
                descriptionLayout.Children.Add(descriptionLabel);
                contentLayout.Children.Add(descriptionLayout);

                itemLayout.Children.Add(contentLayout);
                return itemLayout;
            });
        }

        /// <summary>
        /// Page resources take priority over application resources; a key found in neither returns
        /// null, so the style cast gives null and the element keeps its default style.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
