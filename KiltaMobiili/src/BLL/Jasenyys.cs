using System;

namespace KiltaMobiili.BLL
{
    /// <summary>
    /// A member's membership in one association.
    /// </summary>
    public class Jasenyys
    {
        public int Id { get; set; }
        public int JasenId { get; set; }
        public int JasenyhdistysId { get; set; }
        public int JasenlajiId { get; set; }
        public DateTime? Alkupvm { get; set; }
        public DateTime? Loppupvm { get; set; }
        public string Lisatiedot { get; set; }
        public string Jasenlaji { get; set; }
        public DateTime? LiittoonLiittymispvm { get; set; }
        public Taho Jasenyhdistys { get; set; }
    }

    /// <summary>
    /// A role that a person holds in an organisation.
    /// </summary>
    public class Rooli
    {
        public Taho Henkilo { get; set; }
        public int OrganisaatioId { get; set; }
        public string RooliNimi { get; set; }
    }

    /// <summary>
    /// An association logo.
    /// </summary>
    public class Yhdistyskuva
    {
        public byte[] Kuva { get; set; }
    }

    /// <summary>
    /// A contact card of the union or an association.
    /// </summary>
    public class Yhteystieto
    {
        public int Id { get; set; }
        public string Nimi { get; set; }
        public string Lisanimi { get; set; }
        public string Email { get; set; }
        public string Puhelin { get; set; }
        public string Osoite { get; set; }
        public string Lisatiedot { get; set; }
        public string OrganisaatioNimi { get; set; }
        public string Www { get; set; }
        public string FacebookUrl { get; set; }
        public string TwitterUrl { get; set; }
        public string InstagramUrl { get; set; }
    }

    /// <summary>
    /// A position of trust the member holds.
    /// </summary>
    public class Luottamustoimi
    {
        public string Tehtava { get; set; }
        public string OrganisaatioNimi { get; set; }
        public DateTime? Alkupvm { get; set; }
    }
}
