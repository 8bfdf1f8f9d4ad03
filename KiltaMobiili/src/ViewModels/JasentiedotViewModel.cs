/*
 * Builds the signed-in member's details as GenericListItem rows for a list view. LataaJasentiedot
 * takes the current user data from KiltaAppContext and rebuilds Items on the first load, or again
 * when forced. CreateJasentiedotCollection always adds name, member number, address and email;
 * other rows depend on Asetukset flags. A closing text row, with a tappable link when one is
 * configured, tells the member how to update the details. The builder is virtual, and
 * HaeLisakentanValue lets subclasses read extra fields by key.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using KT.Utils.Mobile;

namespace KiltaMobiili.ViewModels
{
    public class JasentiedotViewModel : ViewModelBase
	{
        private ObservableCollection<GenericListItem> items;
		public ObservableCollection<GenericListItem> Items
		{
			get { return items; }
			set
			{
				items = value;
				// Raised on every set, even when the same collection is assigned again.
				OnPropertyChanged("Items");
			}
		}

        /// <summary>
        /// Protected so subclasses building extra rows can read it; each load overwrites it.
        /// </summary>
        protected Taho taho;
        private readonly Action _editAction;

        public JasentiedotViewModel(Taho taho, Action editAction)
        {
            this.taho = taho;
            _editAction = editAction;
        }

        /// <summary>
        /// async void, so callers cannot await completion or observe exceptions from building the
        /// rows.
        /// </summary>
        public async void LataaJasentiedot(bool force = false)
        {
            // With plain bools the non-short-circuit | gives the same result as ||: rows are built
            // when none exist yet or when force is true.
            if (Items == null | force)
            {
                // Rebinding here means the rows always come from the current user data, not from
                // the Taho given to the constructor.
                taho = KiltaAppContext.KiltaAuthenticationManager.UserData;
                Items = await CreateJasentiedotCollection();
            }
        }

        /// <summary>
        /// Marked async but contains no await, so it runs synchronously and returns an already
        /// completed task.
        /// </summary>
        protected virtual async Task<ObservableCollection<GenericListItem>> CreateJasentiedotCollection()
        {
            var jasenInfo = taho;
            var labels = LanguageManager.Labels;
            // Member number and birth year fall back to "-" inline; the other values go through
            // FieldHelper.SetValue.
            var items = new ObservableCollection<GenericListItem>
            {
                new GenericListItem
                {
                    Title = labels.Nimi,
                    Description = FieldHelper.SetValue(jasenInfo.KokoNimi),
                    Icon = Asetukset.Tekstit.IconOmatTiedotNimi
                },
                new GenericListItem
                {
                    Title = labels.Jasennumero,
                    Description = (!String.IsNullOrEmpty(jasenInfo.Jasentunniste)) ? jasenInfo.Jasentunniste : "-",
                    Icon = Asetukset.Tekstit.IconOmatTiedotJasNro
                }
            };

            items.Add(new GenericListItem
            {
                Title = labels.Kotiosoite,
                Description = FieldHelper.SetValue(jasenInfo.Osoite),
                Icon = Asetukset.Tekstit.IconOmatTiedotOsoite
            });

            // Each optional row below is added only when its Asetukset flag is on; order of the
            // checks sets the order of rows.
            if (Asetukset.JasenenMaavalinnanMuokkausKaytossa)
            {
                items.Add(new GenericListItem
                {
                    Title = labels.MaaNimi,
                    Description = FieldHelper.SetValue(jasenInfo.MaaNimi),
                    Icon = Asetukset.Tekstit.IconOmatTiedotMaa
                });
            }

            if (Asetukset.LankapuhelinKaytossa)
            {
                items.Add(new GenericListItem
                {
                    Title = Asetukset.Tekstit.PuhelinOtsikko,
                    Description = FieldHelper.SetValue(jasenInfo.Puhelin),
                    Icon = Asetukset.Tekstit.IconOmatTiedotPuhelin
                });
            }
            if (Asetukset.JasenenMatkapuhelinnumeronMuokkausKaytossa)
            {
                items.Add(new GenericListItem
                {
                    Title = Asetukset.Tekstit.MatkapuhelinOtsikko,
                    Description = FieldHelper.SetValue(jasenInfo.Matkapuhelin),
                    Icon = Asetukset.Tekstit.IconOmatTiedotMatkapuhelin
                });
            }

            items.Add(new GenericListItem
            {
                Title = labels.Email,
                Description = FieldHelper.SetValue(jasenInfo.Email),
                Icon = Asetukset.Tekstit.IconOmatTiedotSahkoposti1
            });

            if (Asetukset.Email2Kaytossa)
            {
                items.Add(new GenericListItem
                {
                    Title = labels.Email2,
                    Description = FieldHelper.SetValue(jasenInfo.Email2),
                    Icon = Asetukset.Tekstit.IconOmatTiedotSahkoposti2
                });
            }

            if (Asetukset.NaytetaanSyntymavuosi)
            {
                items.Add(new GenericListItem
                {
                    Title = labels.Syntymavuosi,
                    Description = (!String.IsNullOrEmpty(jasenInfo.Syntymavuosi)) ? jasenInfo.Syntymavuosi : "-",
                    Icon = Asetukset.Tekstit.IconOmatTiedotSyntymavuosi
                });
            }

            // Unlike the other optional rows, this one also needs a non-empty value, so an empty
            // business ID adds no row.
            if (Asetukset.NaytetaanYTunnus && !string.IsNullOrEmpty(jasenInfo.YTunnus))
            {
                items.Add(new GenericListItem
                {
                    Title = labels.YTunnus,
                    Description = FieldHelper.SetValue(jasenInfo.YTunnus),
                    Icon = Asetukset.Tekstit.IconOmatTiedotYtunnus
                });
            }

            // Appended last, after all field rows.
            if (NaytaOmientietojenPaivitysTeksti)
            {
                if (!string.IsNullOrEmpty(Asetukset.UlkoistenTietojenPaivitysLinkki))
                {
                    // The link follows the text on a new line in the same row, and the whole row
                    // is clickable.
                    items.Add(new GenericListItem
                    {
                        Description = Asetukset.OmientietojenPaivitysTeksti + "\n" + Asetukset.UlkoistenTietojenPaivitysLinkki,
                        DescriptionStyle = Styles.LinkStyle,
                        OnClick = (s, e) => 
                            {
                                // new Uri throws if the formatted string is not an absolute URI;
                                // the OpenAsync task is not awaited.
                                Browser.OpenAsync(new Uri(WebUtils.FormatUrl(Asetukset.UlkoistenTietojenPaivitysLinkki, false)));
                            }
                    });
                }
                else
                {
                    items.Add(new GenericListItem
                    {
                        Description = Asetukset.OmientietojenPaivitysTeksti
                    });
                }
            }

            return items;
        }

        /// <summary>
        /// Shared by the check above, so the text row appears only when the text itself is
        /// configured.
        /// </summary>
        public bool NaytaOmientietojenPaivitysTeksti => !string.IsNullOrEmpty(Asetukset.OmientietojenPaivitysTeksti);

        /// <summary>
        /// Linear scan that returns the value of the first entry whose Key equals key, or null when
        /// nothing matches. Iterating a null collection throws.
        /// </summary>
        protected string HaeLisakentanValue(string key, ICollection<FieldValue> lisakentat)
        {
            foreach (var o in lisakentat)
            {
                if (o.Key == key)
                {
                    return o.Value;
                }
            }
            return null;
        }
    }
}
