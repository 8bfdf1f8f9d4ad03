using System.Collections.Generic;

namespace KiltaMobiili.BLL
{
    /// <summary>
    /// A member or an association record. The signed-in member is kept as JSON between runs, so
    /// every stored field has a public setter.
    /// </summary>
    public class Taho
    {
        private string _kokoNimi;

        public Taho()
        {
            Lisakentat = new List<FieldValue>();
        }

        public int TahoId { get; set; }
        public string AuthToken { get; set; }
        public TokenType TokenType { get; set; }
        public string Etunimi { get; set; }
        public string Sukunimi { get; set; }

        /// <summary>
        /// A person's name follows the first and last name, so an edit shows at once; an
        /// association has neither and keeps the name the server gave.
        /// </summary>
        public string KokoNimi
        {
            get => string.IsNullOrEmpty(Etunimi) && string.IsNullOrEmpty(Sukunimi) ? _kokoNimi : $"{Etunimi} {Sukunimi}".Trim();
            set => _kokoNimi = value;
        }

        public string Jasentunniste { get; set; } = string.Empty;
        public string Email { get; set; }
        public string Email2 { get; set; }
        public string Puhelin { get; set; }
        public string Matkapuhelin { get; set; }
        public string Postiosoite { get; set; }
        public string Postinumero { get; set; }
        public string Postitoimipaikka { get; set; }

        /// <summary>
        /// The postal address on one line, for example "Katu 1, 00100 Helsinki"; null when no part
        /// is set.
        /// </summary>
        public string Osoite
        {
            get
            {
                string toimipaikka = $"{Postinumero} {Postitoimipaikka}".Trim();
                string osoite = string.Join(", ", new[] { Postiosoite, toimipaikka }).Trim(' ', ',');
                return osoite.Length == 0 ? null : osoite;
            }
        }

        public string Syntymavuosi { get; set; }
        public string YTunnus { get; set; }
        public int? MaaId { get; set; }
        public string MaaNimi { get; set; }
        public bool Muokkausoikeus { get; set; }
        public string RSS { get; set; }
        public string Www { get; set; }
        public ICollection<FieldValue> Lisakentat { get; set; }
    }

    /// <summary>
    /// An extra field of a member, for example a consent stored as "true" or "false".
    /// </summary>
    public class FieldValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class Maa
    {
        public int Id { get; set; }
        public string MaanNimi { get; set; }
    }
}
