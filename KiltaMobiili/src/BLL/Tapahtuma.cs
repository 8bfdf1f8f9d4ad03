using System;
using System.Collections.Generic;

namespace KiltaMobiili.BLL
{
    /// <summary>
    /// An event the member can see and register for.
    /// </summary>
    public class Tapahtuma
    {
        public int Id { get; set; }
        public string Nimi { get; set; }
        public string Otsikko { get; set; }
        public DateTime Alkupvm { get; set; }
        public DateTime? Loppupvm { get; set; }

        /// <summary>
        /// The start time of day, for example "18:30".
        /// </summary>
        public string AlkaaKello => Alkupvm.ToString("HH:mm");

        public DateTime? IlmoittautuminenPaattyy { get; set; }
        public int? IlmoittautumistyyppiId { get; set; }
        public string PoikkeavaIlmoittautumisUrl { get; set; }
        public string WebIlmoLinkki { get; set; }
        public bool VoikoIlmoittautua { get; set; }
        public string Kuvaus { get; set; }
        public string Lisatiedot { get; set; }
        public string Osoite { get; set; }
        public string Paikka { get; set; }
        public string Jarjestaja { get; set; }
        public List<Organisaatiotyyppi> JarjestajaTyypit { get; set; } = new List<Organisaatiotyyppi>();
    }

    /// <summary>
    /// A registration to an event. A cancelled one keeps its record with Perunut set.
    /// </summary>
    public class Tapahtumailmoittautuminen
    {
        public int Id { get; set; }
        public int HenkiloId { get; set; }
        public int TilaisuusId { get; set; }
        public int OsallistujatyyppiId { get; set; }
        public DateTime? Ilmoittautunut { get; set; }
        public DateTime? Perunut { get; set; }
        public DateTime Luotu { get; set; }
        public string Info { get; set; }
    }

    /// <summary>
    /// How the app lets the member register for events.
    /// </summary>
    public enum TapahtumaIlmoTyyppi
    {
        Tapahtumakohtainen,
        IlmoittautuminenPois,
        LaajennettuIlmoittautuminen,
        WebIlmoittautuminen,
        TapahtumaIlmo
    }

    /// <summary>
    /// The server's registration type ids of an event. 2, registration on the web only, is not
    /// named because the app never tests for it.
    /// </summary>
    public enum IlmoittaumisTyyppiIdSkal
    {
        KiltaAdmin = 1,
        Molemmat = 3
    }

    public enum Organisaatiotyyppi
    {
        Valtakunnallinen,
        Piiri,
        Paikallisyhdistys
    }
}
