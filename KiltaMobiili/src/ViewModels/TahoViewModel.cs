/*
 * Wraps a member record and the app settings as bindable properties for member views. Reads go
 * straight to the wrapped record. Setters write into it and raise change notifications only when
 * the value differs, so assigning an unchanged value fires nothing. Computed values such as the
 * full name, the card texts and the barcode string are read fresh on each get, so a setter that
 * changes one of their inputs also notifies those dependents. ReloadUserData swaps the wrapped
 * record for the authentication manager's user data and renotifies the bound fields.
 */
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace KiltaMobiili.ViewModels
{
    public class TahoViewModel : ViewModelBase
    {
        /// <summary>
        /// The wrapped record that every property reads and writes. Subclasses share it, and
        /// ReloadUserData replaces it.
        /// </summary>
        protected Taho taho;
        /// <summary>
        /// Supplies the card texts and the tab icon, each computed from the current record when
        /// read.
        /// </summary>
        protected AsetuksetBase asetukset;
        /// <summary>
        /// Backing list for Maat. It stays null until a caller assigns it, and DefaultValue returns
        /// null while it is null or empty.
        /// </summary>
        private ObservableCollection<Maa> maat;

        public TahoViewModel(Taho taho, AsetuksetBase asetukset)
        {
            this.taho = taho;
            this.asetukset = asetukset;
        }

        /// <summary>
        /// Selected country for a picker, matched on the record's country id with null read as 0.
        /// With no country of that id in the list, nothing is selected.
        /// </summary>
        public object DefaultValue
        {
            get
            {
                if (Maat != null && Maat.Count > 0 && taho != null)
                {
                    // If several countries share an id, FirstOrDefault picks the first in list
                    // order. A record with no country id selects the country whose id is 0, if
                    // there is one.
                    return Maat.FirstOrDefault(x => x.Id == taho.MaaId.GetValueOrDefault());
                }
                return null;
            }
        }

        /// <summary>
        /// Replaces the wrapped record with the reloaded user data and then raises change
        /// notifications so bound fields show the new values.
        /// </summary>
        public async virtual Task ReloadUserData()
        {
            await KiltaAppContext.KiltaAuthenticationManager.ReloadUserData();

            // From here on every setter writes into the reloaded object, not into the one passed
            // to the constructor.
            taho = KiltaAppContext.KiltaAuthenticationManager.UserData;

            // Each name raised makes bindings reread its getter, which now reads the new record.
            OnPropertyChanged(nameof(Etunimi));
            OnPropertyChanged(nameof(Sukunimi));
            OnPropertyChanged(nameof(KokoNimi));
            OnPropertyChanged(nameof(JasenkortinTeksti));
            OnPropertyChanged(nameof(JasenkortinTekstiTaakse));
            OnPropertyChanged(nameof(Postiosoite));
            OnPropertyChanged(nameof(Postinumero));
            OnPropertyChanged(nameof(Postitoimipaikka));
            OnPropertyChanged(nameof(Puhelin));
            OnPropertyChanged(nameof(Matkapuhelin));
            OnPropertyChanged(nameof(Email));
            OnPropertyChanged(nameof(Email2));
            OnPropertyChanged(nameof(Syntymavuosi));
            OnPropertyChanged(nameof(Jasentunniste));
        }

        public int TahoId
        {
            get => taho.TahoId;
            // Writes straight through and raises no change notification.
            set => taho.TahoId = value;
        }

        public string Jasentunniste
        {
            get => taho.Jasentunniste;
        }

        public string Viivakoodi
        {
            // Wraps the member id in asterisks, so an id "123" gives "*123*".
            get => "*" + Jasentunniste + "*";
        }

        public int ViivakoodiFontSize
        {
            // The font shrinks by 2 per character from 74 and never drops below 50. An 8-character
            // id gives 74 − 16 = 58, 12 characters give exactly 50, and 15 would give 44, which is
            // clamped to 50.
            get => Math.Max(50, 74 - Jasentunniste.Length * 2);
        }

        public virtual string JasenkortinTeksti
        {
            // Recomputed from the settings on every read, and subclasses may override it.
            get { return asetukset.JasenkorttiKuvanTeksti(taho); }
        }

        public virtual string JasenkortinTekstiTaakse
        {
            get => asetukset.JasenkorttiKuvanTekstiTaakse(taho);
        }

        public string Etunimi
        {
            get => taho.Etunimi;

            set
            {
                // Equal values are skipped, so rebinding the same text raises no events.
                if (value != taho.Etunimi)
                {
                    taho.Etunimi = value;
                    OnPropertyChanged(nameof(Etunimi));
                    // The full name and both card texts are built from the first name, so they are
                    // renotified with it.
                    OnPropertyChanged(nameof(KokoNimi));
                    OnPropertyChanged(nameof(JasenkortinTeksti));
                    OnPropertyChanged(nameof(JasenkortinTekstiTaakse));
                }
            }
        }

        public string Sukunimi
        {
            get => taho.Sukunimi;

            set
            {
                if (value != taho.Sukunimi)
                {
                    taho.Sukunimi = value;
                    OnPropertyChanged(nameof(Sukunimi));
                    // The last name feeds the same derived values that the first-name setter
                    // renotifies.
                    OnPropertyChanged(nameof(KokoNimi));
                    OnPropertyChanged(nameof(JasenkortinTeksti));
                    OnPropertyChanged(nameof(JasenkortinTekstiTaakse));
                    OnPropertyChanged(nameof(Puhelin));
                }
            }
        }

        /// <summary>
        /// Read-only and reread from the record. It refreshes only through the notifications that
        /// the name setters and ReloadUserData raise.
        /// </summary>
        public string KokoNimi => taho.KokoNimi;

        public string Osoite
        {
            get => taho.Osoite;
        }

        public string Postiosoite
        {
            get => taho.Postiosoite;

            set
            {
                if (value != taho.Postiosoite)
                {
                    taho.Postiosoite = value;
                    // These setters raise notifications by string literal rather than nameof, so
                    // renaming a property also means changing its string.
                    OnPropertyChanged("Postiosoite");
                }
            }
        }

        public string Postinumero
        {
            get => taho.Postinumero;

            set
            {
                if (value != taho.Postinumero)
                {
                    taho.Postinumero = value;
                    OnPropertyChanged("Postinumero");
                }
            }
        }

        public string Postitoimipaikka
        {
            get => taho.Postitoimipaikka;

            set
            {
                if (value != taho.Postitoimipaikka)
                {
                    taho.Postitoimipaikka = value;
                    OnPropertyChanged("Postitoimipaikka");
                }
            }
        }

        public string Puhelin
        {
            get => taho.Puhelin;

            set
            {
                if (value != taho.Puhelin)
                {
                    taho.Puhelin = value;
                    OnPropertyChanged("Puhelin");
                }
            }
        }

        public string Matkapuhelin
        {
            get => taho.Matkapuhelin;

            set
            {
                if (value != taho.Matkapuhelin)
                {
                    taho.Matkapuhelin = value;
                    OnPropertyChanged("Matkapuhelin");
                }
            }
        }

        /// <summary>
        /// The setter raises a notification on every assignment, even when the same collection is
        /// assigned again.
        /// </summary>
        public ObservableCollection<Maa> Maat { get => maat; set { maat = value; OnPropertyChanged("Maat"); } }

        public string Email
        {
            get => taho.Email;

            set
            {
                if (value != taho.Email)
                {
                    taho.Email = value;
                    OnPropertyChanged("Email");
                }
            }
        }

        public string Email2
        {
            get => taho.Email2;

            set
            {
                if (value != taho.Email2)
                {
                    taho.Email2 = value;
                    OnPropertyChanged("Email2");
                }
            }
        }

        public string Syntymavuosi
        {
            get => taho.Syntymavuosi;

            set
            {
                if (value != taho.Syntymavuosi)
                {
                    taho.Syntymavuosi = value;
                    OnPropertyChanged("Syntymavuosi");
                }
            }
        }

        /// <summary>
        /// Passes the record's extra-field collection through, and replacing it raises no
        /// notification.
        /// </summary>
        public ICollection<FieldValue> Lisakentat { get => taho.Lisakentat; set => taho.Lisakentat = value; }

        public string TabKuvakeUser => asetukset.TabKuvakeUser;
    }
}
