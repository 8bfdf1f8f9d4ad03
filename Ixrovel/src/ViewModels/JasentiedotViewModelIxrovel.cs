/*
 * Builds the member details list for this app: CreateJasentiedotCollection overrides the shared
 * view model's hook and turns the held Taho into a fixed sequence of titled rows with icons.
 * Titles come from the shared labels, this app's custom content and the settings texts. The title
 * row's value is looked up by key among the Taho's extra fields through GetTitteli.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;

namespace Ixrovel.ViewModels
{
    public class JasentiedotViewModelIxrovel : JasentiedotViewModel
    {
        public JasentiedotViewModelIxrovel(Taho t, Action editAction) : base(t, editAction)
        {
        }

        /// <summary>
        /// Contains no await, so the returned task is already complete. Rows come out in a fixed
        /// order: name, title, member number, birth year, home address, phone, mobile phone, email.
        /// </summary>
        protected override async Task<ObservableCollection<GenericListItem>> CreateJasentiedotCollection()
        {
            Taho t = taho;

            // customContent holds this app's own labels (such as the title row) and labels the
            // shared ones; the other row titles come from the settings texts.
            var customContent = Ixrovel.Language.LanguageManagerIxrovel.CustomContent;
            var labels = LanguageManager.Labels;

            return new ObservableCollection<GenericListItem>
            {
                new GenericListItem()
                {
                    Title = labels.Nimi,
                    Description = t.KokoNimi.SetValue(),
                    Icon=Asetukset.Tekstit.IconOmatTiedotNimi
                },
                 new GenericListItem()
                {
                    Title = customContent.Titteli,
                    Description = GetTitteli(t.Lisakentat,"Titteli").SetValue(),
                    Icon=Asetukset.Tekstit.IconOmatTiedotTitteli,
                },
                 new GenericListItem()
                {
                    Title = labels.Jasennumero,
                    Description = !string.IsNullOrEmpty(t.Jasentunniste) ? t.Jasentunniste : "-",
                    Icon=Asetukset.Tekstit.IconOmatTiedotJasNro,
                },
                 new GenericListItem()
                {
                    Title = labels.Syntymaaika,
                    Description = !string.IsNullOrEmpty(t.Syntymavuosi) ? t.Syntymavuosi : "-",
                    Icon=Asetukset.Tekstit.IconOmatTiedotSyntymavuosi
                },
                 new GenericListItem()
                {
                    Title = labels.Kotiosoite,
                    Description =t.Osoite.SetValue(),
                    Icon=Asetukset.Tekstit.IconOmatTiedotOsoite
                },
                 new GenericListItem()
                {
                    Title = Asetukset.Tekstit.PuhelinOtsikko,
                    Description = t.Puhelin.SetValue(),
                    Icon=Asetukset.Tekstit.IconOmatTiedotPuhelin
                },
                 new GenericListItem()
                {
                    Title = Asetukset.Tekstit.MatkapuhelinOtsikko,
                    Description = t.Matkapuhelin.SetValue(),
                    Icon=Asetukset.Tekstit.IconOmatTiedotMatkapuhelin
                },
                 new GenericListItem()
                {
                    Title = labels.Email,
                    Description = t.Email.SetValue(),
                    Icon=Asetukset.Tekstit.IconOmatTiedotSahkoposti1
                },
            };
        }
        /// <summary>
        /// Returns the value of the first extra field whose key matches exactly (== is ordinal and
        /// case-sensitive), or null when the list is null, empty or has no such key; e.g. key
        /// "Titteli" with fields [Titteli=Sihteeri] gives "Sihteeri".
        /// </summary>
        private static string GetTitteli(IEnumerable<FieldValue> lisakentat, string key)
        {
            // FirstOrDefault alone would already give null for an empty list, but a null list
            // would throw, so it must be caught here.
            if (lisakentat == null || !lisakentat.Any())
            {
                return null;
            }

            return lisakentat.FirstOrDefault(x => x.Key == key)?.Value;
        }
    }
}
