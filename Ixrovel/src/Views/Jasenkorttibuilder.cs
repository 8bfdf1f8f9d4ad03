/*
 * Builds the front of the membership card on a relative layout. Font sizes are taken from the card
 * image width. It places a label bound to the view model's card text, an association list that
 * first shows a loading message, and an arrow icon, then animates the arrow. Only after the
 * animation ends does it fetch the user's memberships, and then it replaces the loading text with
 * up to two association names or a no-memberships message.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.CustomControls;
using KiltaMobiili.Views;
using System.Collections.Generic;


namespace Ixrovel.Views
{
    public class JasenkorttiBuilder
    {
        const double LeftSideMarginal = 0.06;
        /// <summary>
        /// Caps how many association names are written. With five memberships, only the first two
        /// appear.
        /// </summary>
        const int MAX_COUNT = 2;
        /// <summary>
        /// Longer names are cut, so a 45-character name becomes its first 40 characters plus "...".
        /// </summary>
        const int MAX_LEN = 40;

        public static async Task MuodostaJasenkortti(RelativeLayout container, RelativeLayout containerTaka, Image imgJasenkortti, Image imgJasenkorttiTaka, Taho t, KiltaMobiili.Asetukset.AsetuksetBase asetukset)
        {
            // Fonts scale with the card width. For example, a 230-unit-wide image gives sizes 10
            // and 9.2.
            double fontsize8 = imgJasenkortti.WidthRequest / 23;
            double fontsize7 = imgJasenkortti.WidthRequest / 25;

			var lblLoppupvm = new Label { FontSize = fontsize8, TextColor = asetukset.Tyyli.KortinTekstiVari };
            // The path is resolved against the label's inherited BindingContext, so this text
            // changes with the view model and not through this method.
            lblLoppupvm.SetBinding(Label.TextProperty, "TahoViewModel.JasenkortinTeksti");
            var loppupvmLayout = new StackLayout();
            loppupvmLayout.Children.Add(lblLoppupvm);
            loppupvmLayout.WidthRequest = imgJasenkortti.WidthRequest * 0.85;

			var layoutYhdistysten = new StackLayout();

            var lblYhdistyksenNimi = new Label { FontSize = fontsize7, TextColor = asetukset.Tyyli.KortinTekstiVari };
            // This placeholder stays until the membership fetch below finishes and overwrites it.
            lblYhdistyksenNimi.SetValue(Label.TextProperty, asetukset.Tekstit.JasenkorttiTiedotLatautuvat);

            layoutYhdistysten.Children.Add(lblYhdistyksenNimi);
            layoutYhdistysten.WidthRequest = imgJasenkortti.WidthRequest * 0.85;

            double topMargin = 0.4;

            var lblNuoli = new CustomLabel
            {
                Style = Styles.IconStyle,
                TextColor = asetukset.Tyyli.KortinTekstiVari,
                Text = asetukset.Tekstit.IconNuoli,
                Scale = 0.1
            };
            // The last two arguments are fractional horizontal and vertical offsets. The two text
            // blocks share the left margin and stack at 0.4 and 0.6, and the arrow sits at 0.87,
            // 0.77.
            Jasenkorttibuilder.LisaaElementti(container, imgJasenkortti, loppupvmLayout, LeftSideMarginal, topMargin);
            Jasenkorttibuilder.LisaaElementti(container, imgJasenkortti, layoutYhdistysten, LeftSideMarginal, 0.6);
            Jasenkorttibuilder.LisaaElementti(container, imgJasenkortti, lblNuoli, 0.87, 0.77);

            try
            {
                // Grows the arrow from its 0.1 start scale to full size over three seconds.
                // Because this is awaited, the membership fetch waits for the animation to end.
                await lblNuoli.ScaleTo(1, 3000, Easing.BounceOut);
            }
            catch
            {
                // If the animation throws, the arrow is still shown at full size.
                lblNuoli.Scale = 1;
            }

            var jasenyhdistykset = await HaeJasenyhdistykset();

            var count = jasenyhdistykset.Count;
            if (count > 0)
            {
                if( count > MAX_COUNT)
                {
                    count = MAX_COUNT; // here can be limit for max cards
				}
                string nimet = "";
                for (int i = 0; i < count; i++)
                {
                    Yhteystieto yhteystieto = jasenyhdistykset.ElementAt(i);
                    nimet += yhteystieto.Nimi.Length > MAX_LEN ? yhteystieto.Nimi.Substring(0,MAX_LEN)+"..." : yhteystieto.Nimi;
                    // Every name, including the last, gets a trailing newline.
                    nimet += Environment.NewLine;
                }
                lblYhdistyksenNimi.SetValue(Label.TextProperty, nimet);
                
            }
            else
            {
                lblYhdistyksenNimi.SetValue(Label.TextProperty, asetukset.Tekstit.JasenkorttiEiJasenyyksia);
            }
        }

        private static async Task<List<Yhteystieto>> HaeJasenyhdistykset()
        {
            ApiResult<IEnumerable<Jasenyys>> result = await DataManager.Instance.HaeKayttajanJasenyydet();
            List<Yhteystieto> nimet = new List<Yhteystieto>();

            // On a failed status the list stays empty, so the card shows the no-memberships text
            // and no error.
            if (result.StatusOk)
            {
                foreach (Jasenyys jasenyys in result.Result)
                {
                    // Memberships without an association are skipped and do not count toward the
                    // two names shown.
                    if (jasenyys.Jasenyhdistys != null)
                    {
                        Yhteystieto ytosa = new Yhteystieto { Nimi = jasenyys.Jasenyhdistys.KokoNimi };
                        nimet.Add(ytosa);
                    }
                }
            }
            return nimet;
        }
    }
}
