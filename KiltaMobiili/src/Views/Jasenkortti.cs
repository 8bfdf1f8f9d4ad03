/*
 * Builds an on-screen membership card as a card image in a RelativeLayout, with text, an optional
 * arrow icon and association logos placed at fractions of the image's position and size. The
 * Jasenkortti page creates the layout and hands it to settings code to fill. On the page's first
 * appearance, and only when the logo feature is enabled, it fetches logo images from the web API.
 * Jasenkorttibuilder holds the static placement helpers. The card image goes in first, then the
 * text, then logos fetched for the user's TahoId, stacked down the logo area one slot per 1-based
 * ordinal up to a maximum.
 */
using System;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.CustomControls;
using KiltaMobiili.WebApi;
using Xamarin.Forms;

namespace KiltaMobiili.Views
{
    public class Jasenkortti : BaseContentPage
    {
        /// <summary>
        /// The one container shared by the constructor's card build and the later logo placement,
        /// so logos land in the same layout as the card.
        /// </summary>
        private readonly RelativeLayout _root;

        public Jasenkortti()
        {
            _root = new RelativeLayout {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            Asetukset.MuodostaJasenkortti(_root, KiltaAuthenticationManager.UserData);

            Content = _root;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Only a phone in portrait resets the content scale to 1; every other idiom or
            // orientation keeps whatever scale was set elsewhere.
            if (Device.Idiom == TargetIdiom.Phone && height > width)
                Content.Scale = 1d;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // OnAppearing runs every time the page is shown, and this flag limits the logo fetch
            // to the first time; without it, returning to the page would add the logos again.
            if (ContentCreated)
                return;
            if (Asetukset.YhdistysLogotRESTKaytossa)
                NaytaLogot();
            ContentCreated = true;
        }

        /// <summary>
        /// Fetches every logo for the user's TahoId and passes each one on with its position in the
        /// result list; being async void, the page finishes appearing before the logos arrive.
        /// </summary>
        private async void NaytaLogot()
        {
            var web = new YhdistyskuvaWebRepository(Asetukset.WebApiUrl, KiltaAuthenticationManager.AuthenticationToken);
            var wrapper = await web.GetAll(KiltaAuthenticationManager.UserData.TahoId);
            var yhdistyskuvat = wrapper.Result;
            // Ordinals start at 1 because the placement code turns ordinal n into slot n - 1.
            var count = 1;
            foreach (var yhdistyskuva in yhdistyskuvat)
            {
                AsetaLogotKorttiin(yhdistyskuva, count);
                count++;
            }
        }


        private void AsetaLogotKorttiin(Yhdistyskuva kuva, int count)
        {
            Asetukset.LisaaYhdistyskuvaJasenkorttiin(_root, kuva, count);
        }

    }

    public class Jasenkorttibuilder
    {
        /// <summary>
        /// Fraction of the card width used as the left margin for text: on a 300-wide card the text
        /// starts 24 units right of the image's left edge.
        /// </summary>
        private const double LeftSideMarginal = .08;

        /// <summary>
        /// Positions the label 8% across and 40% down the rendered image, with a width of 70% of
        /// it. If the style asks for it, it adds the arrow icon at 87% across and 77% down, then
        /// awaits logo placement, so the returned task completes only after the logos are added.
        /// </summary>
        public static async Task MuodostaJasenkortti(RelativeLayout container, RelativeLayout containerTaka, Image imgJasenkortti,
            Taho t, AsetuksetBase asetukset)
        {
            var kortinteksti = asetukset.JasenkorttiKuvanTeksti(t);
            var jkFontsize = imgJasenkortti.WidthRequest/25;
            var layout = new StackLayout()
            {
             
             };
            var label = new Label()
            {
                Text = kortinteksti,
                FontSize = jkFontsize,
                TextColor = asetukset.Tyyli.KortinTekstiVari
            };
            layout.Children.Add(label);

            layout.WidthRequest = imgJasenkortti.WidthRequest * 0.7;
            // Constraint expressions are re-evaluated on each layout, so the label follows the
            // image when its position or rendered size changes.
            container.Children.Add(label, Constraint.FromExpression(()=> imgJasenkortti.X + imgJasenkortti.Width * LeftSideMarginal),
                Constraint.FromExpression(() => imgJasenkortti.Y + imgJasenkortti.Height * 0.4),
                Constraint.FromExpression(()=>imgJasenkortti.Width * 0.7));
            
            if (asetukset.Tyyli.OnkoKortinNuoliIkoni)
            {
                var tietomerkki = new CustomLabel()
                {
                    Style = Styles.IconStyle,
                    TextColor = asetukset.Tyyli.KortinTekstiVari,
                    Text = asetukset.Tekstit.IconNuoli,
                    Scale = 0.8
                };
                LisaaElementti(container, imgJasenkortti, tietomerkki, 0.87, 0.77);
            }
            await NaytaLogot(container, imgJasenkortti, asetukset, asetukset.JasenkorttiKuvanLogojenMaara);
        }

        /// <summary>
        /// Adds the card image, waits briefly, then adds a label whose text comes from a binding
        /// rather than a fixed string, and finally the logos.
        /// </summary>
        public static async void MuodostaJasenkortti(RelativeLayout container, AsetuksetBase asetukset)
        {
            // alustetaan kortti:
            var imgJasenkortti = new Image
            {
                Aspect = Aspect.AspectFit,
                Source = ImageSource.FromFile(asetukset.KuvaJasenkortti)
            };
            LisaaKorttikuva(container, imgJasenkortti);

                // The card's size is requested in LisaaKorttikuva, so it does not depend on the
                // layout pass having run within the short wait. The font is a 25th of the card
                // width: a 300 wide card gives size 12.
                await Task.Delay(200);
                var jkFontsize = imgJasenkortti.WidthRequest/25;
                var layout = new StackLayout { };
                var label = new Label { FontSize = jkFontsize, TextColor = asetukset.Tyyli.KortinTekstiVari };
                // The path is resolved against the label's BindingContext, which it takes from its
                // parent chain, so that context must expose a TahoViewModel with a
                // JasenkortinTeksti property.
                label.SetBinding(Label.TextProperty, "TahoViewModel.JasenkortinTeksti");
                
                layout.Children.Add(label);

                layout.WidthRequest = imgJasenkortti.WidthRequest * 0.7;
                // Only X and Y are constrained here, so the stack takes its own size from its
                // WidthRequest and content.
                LisaaElementti(container, imgJasenkortti, layout, LeftSideMarginal, 0.4);



            await NaytaLogot(container, imgJasenkortti, asetukset, asetukset.JasenkorttiKuvanLogojenMaara);

        }

        /// <summary>
        /// Taustakuva asetetaan layoutiin
        /// </summary>
        private static void LisaaKorttikuva(RelativeLayout container, Image imgJasenkortti)
        {
            // The card is five sixths of the screen width, and its height is 0.64 of that: a
            // 360-wide screen gives a 300 by 192 card.
            var width = UiUtils.GetScreenWidth() / 6 * 5;
            const double scale = 0.64;
            imgJasenkortti.WidthRequest = width;
            imgJasenkortti.HeightRequest = width * scale;

            // Constant constraints pin the image at the container's origin with a fixed size,
            // independent of later container size changes.
            container.Children.Add(imgJasenkortti, Constraint.Constant(0), Constraint.Constant(0),
                Constraint.Constant(width), Constraint.Constant(width*scale));
        }

        /// <param name="relativePositionX">Vasemman sivun marginaalin suuruus relatiivisesti kortin leveyteen nähden</param>
        /// <param name="relativePositionY">Y-palkin koko suhteessa lopulliseen korttikuvaan</param>
        public static void LisaaElementti(RelativeLayout container, Image imgJasenkortti, View element,
            double relativePositionX, double relativePositionY)
        {
            container.Children.Add(element, Constraint.FromExpression(() => imgJasenkortti.X + imgJasenkortti.Width * relativePositionX),
                Constraint.FromExpression(() => imgJasenkortti.Y + imgJasenkortti.Height * relativePositionY));
        }

        public static void LisaaTeksti(RelativeLayout container, Image imgJasenkortti, string teksti,
            double relativePositionX, double relativePositionY, Color tekstivari)
        {
            // The default font size is a fifteenth of the image's rendered height, read once at
            // call time, so a 192-high card gives 12.8.
            LisaaTeksti(container, imgJasenkortti, teksti, relativePositionX, relativePositionY, tekstivari,
                imgJasenkortti.Height / 15);
        }

        public static void LisaaTeksti(RelativeLayout container, Image imgJasenkortti, string teksti,
    double relativePositionX, double relativePositionY, Color tekstivari, double fontSize)
        {
            // Xamarin.Forms reports Height as -1 before layout. In that case the given size, which
            // the overload above would have computed as negative, is ignored and the label keeps
            // its default font size.
            var aikalabel = imgJasenkortti.Height < 0d ? 
                new Label { Text = teksti,TextColor = tekstivari } :
                new Label { Text = teksti, TextColor = tekstivari, FontSize = fontSize};
            container.Children.Add(aikalabel, Constraint.FromExpression(() => imgJasenkortti.X + imgJasenkortti.Width * relativePositionX),
                Constraint.FromExpression(() => imgJasenkortti.Y + imgJasenkortti.Height * relativePositionY));
        }


        /// <summary>
        /// Lisää jäsenkorttiin näkyviin yhdistyksen logot korttikuvan logoalueelle.
        /// Logot skaalautuvat määrän mukaan.
        /// </summary>
        public static void LisaaYhdistyskuvaJasenkorttiin(RelativeLayout container, Image imgJasenkortti,
            Yhdistyskuva kuva, int jarjestyslkm, int maxKuvienMaara, AsetuksetBase asetukset)
        {
            // Ordinals above the maximum are dropped, so extra logos never overflow the logo area.
            if (jarjestyslkm > maxKuvienMaara) return;

            var logoKuva = new Image
            {
                Source = ImageSource.FromStream(() => new System.IO.MemoryStream(kuva.Kuva))
            };
            var topMargin = asetukset.JasenkorttiLogoAlueYlaMarginaali;
            var bottomMargin = asetukset.JasenkorttiLogoAlueAlaMarginaali;
            // Sizes use the requested dimensions set in LisaaKorttikuva, so they are known before
            // layout. For example, a HeightRequest of 192 with margins of 0.1 and 0.1 gives a
            // 153.6 area; with a maximum of 4 each slot is 38.4, and ordinal 2 sits at the image's
            // Y + 19.2 + 38.4.
            var logoAreaHeight = imgJasenkortti.HeightRequest * (1d - (topMargin + bottomMargin));
            var myHeight = logoAreaHeight / maxKuvienMaara;
            var myY = imgJasenkortti.Y + imgJasenkortti.HeightRequest * topMargin + myHeight * (jarjestyslkm - 1);
            // myY and myHeight are computed once when this runs, including the image's Y at that
            // moment; only X and width are read again at each layout.
            container.Children.Add(logoKuva, Constraint.FromExpression(
                        () => imgJasenkortti.X + imgJasenkortti.WidthRequest * asetukset.JasenkorttiLogojenVasenMarginaali),
                Constraint.FromExpression(() => myY),
                Constraint.FromExpression(() => imgJasenkortti.WidthRequest * asetukset.JasenkorttiLogonLeveys),
                Constraint.FromExpression(() => myHeight));
        }

        /// <summary>
        /// Resolves the auth instance for the settings' web API URL and fetches the logos for that
        /// user's TahoId. Each result is placed with its 1-based ordinal in result order, and the
        /// placement method skips any beyond the maximum.
        /// </summary>
        public static async Task NaytaLogot(RelativeLayout container, Image jasenkortti, AsetuksetBase asetukset, int logojaKortissaMax)
        {
            var auth = KiltaAuthenticationManager.GetInstance(asetukset.WebApiUrl);
            var web = new YhdistyskuvaWebRepository(asetukset.WebApiUrl, auth.AuthenticationToken);
            var wrapper = await web.GetAll(auth.UserData.TahoId);
            var yhdistyskuvat = wrapper.Result;
            var count = 1;
            foreach (var yhdistyskuva in yhdistyskuvat)
            {
                LisaaYhdistyskuvaJasenkorttiin(container, jasenkortti, yhdistyskuva, count, logojaKortissaMax, asetukset);
                count++;
            }
        }

    }


}
