/*
 * Wraps one membership fee record for display. It turns the record's type, membership and status
 * into a label text, a status text, a status colour and two yes/no flags. Every property reads the
 * wrapped Jasenmaksu again on each get and raises no change notification, so the view sees new
 * values only when it re-reads a property or the wrapper is replaced.
 */
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using Xamarin.Forms;

namespace KiltaMobiili.ViewModels.Jasenmaksut
{
    /// <summary>
    /// Näkymämalli yksittäiselle jäsenmaksulle
    /// </summary>
    public class JasenmaksuViewModel : ViewModelBase
    {
        /// <summary>
        /// Jäsenmaksu näkymämallin datana
        /// </summary>
        public Jasenmaksu Jasenmaksu { get; set; }

        /// <summary>
        /// The fee must be non-null, because every getter below dereferences it without a check.
        /// </summary>
        public JasenmaksuViewModel(Jasenmaksu jasenmaksu)
        {
            Jasenmaksu = jasenmaksu;
        }


        #region JasenmaksuViewModel attribuutit

        /// <summary>
        /// Hakee maksun nimen
        /// </summary>
        public string MaksunNimi
        {
            get
            {
                // A fee with no membership is labelled by its type alone: Vapautus gives the
                // Maksuvapautus label, and any other type gives the plain Jasenmaksu label.
                if (Jasenmaksu.Jasenyys == null)
                {
                    if(Jasenmaksu.Tyyppi == JasenmaksuTyyppi.Vapautus)
                    {
                        return LanguageManager.Labels.Maksuvapautus;
                    }
                    else
                    {
                        return LanguageManager.Labels.Jasenmaksu;
                    }
                }
                // With a membership, the member type id decides the label: only id 1 maps to the
                // plain Jasenmaksu label, and every other id falls to Rinnakkaisjasenmaksu.
                switch (Jasenmaksu.Jasenyys.JasenlajiId)
                {
                    case 1:
                        return LanguageManager.Labels.Jasenmaksu;
                    default:
                        return LanguageManager.Labels.Rinnakkaisjasenmaksu;
                }
            }
        }

        /// <summary>
        /// Hakee maksun tilan tekstin
        /// </summary>
        public string MaksunTila
        {
            get
            {
                // Only Avoin and VapautusKasittelyssa have their own texts; every other status is
                // shown as accepted.
                switch (Jasenmaksu.Tila)
                {
                    case JasenmaksuTila.Avoin:
                        return LanguageManager.Labels.JasenmaksunTilaAvoin;
                    case JasenmaksuTila.VapautusKasittelyssa:
                        return LanguageManager.Labels.JasenmaksunTilaHyvaksymatta;
                    default:
                        return LanguageManager.Labels.JasenmaksunTilaHyvaksytty;
                }
            }
        }

        /// <summary>
        /// Hakee tilan värin
        /// </summary>
        public Color TilanVari
        {
            get
            {
                // Uses the same three-way split as MaksunTila so the text and colour always agree;
                // a new status has to be added to both switches.
                switch (Jasenmaksu.Tila)
                {
                    case JasenmaksuTila.Avoin:
                        return Asetukset.Tyyli.JasenmaksuAvoin;
                    case JasenmaksuTila.VapautusKasittelyssa:
                        return Asetukset.Tyyli.JasenmaksuHyvaksymatta;
                    default:
                        return Asetukset.Tyyli.JasenmaksuHyvaksytty;
                }
            }
        }

        /// <summary>
        /// Onko Jäsenmaksuvapautus käsittelyssä
        /// </summary>
        public bool VapautusKasittelyssa
        {
            get
            {
                // Both conditions are needed: a pending status on a fee whose type is not Vapautus
                // gives false.
                return (Jasenmaksu.Tyyppi == JasenmaksuTyyppi.Vapautus && Jasenmaksu.Tila == JasenmaksuTila.VapautusKasittelyssa);
            }
        }

        /// <summary>
        /// Onko jäsenmaksulla maksun parametrit
        /// </summary>
        public bool MaksuOdottaa
        {
            get
            {
                // Only the presence of payment parameters counts here; their content is not
                // checked.
                return (Jasenmaksu.MaksuParams != null);
            }
        }

        #endregion
    }
}
