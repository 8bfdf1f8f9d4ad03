using System;
using System.Collections.Generic;

namespace KiltaMobiili.BLL
{
    /// <summary>
    /// A message sent to the member. Read messages are kept on the device as JSON, so every
    /// field has a public setter.
    /// </summary>
    public class Mobiiliviesti
    {
        public int Id { get; set; }
        public string Viesti { get; set; }
        public string Otsikko { get; set; }
        public DateTime? Luotu { get; set; }
        public string Lahettaja { get; set; }
        public string Url { get; set; }
        public string ViestinAllekirjoitus { get; set; }
        public bool Luettu { get; set; }
    }

    /// <summary>
    /// A notice shown at the top of the front page menu.
    /// </summary>
    public class Huomio
    {
        public HuomioTyyppi Tyyppi { get; set; }
        public string Otsikko { get; set; }
        public string HuomioTeksti { get; set; }
        public string Url { get; set; }
    }

    public enum HuomioTyyppi
    {
        Uutinen,
        Vaali
    }

    /// <summary>
    /// A text of the app that the server can replace.
    /// </summary>
    public class AppResource
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// The server's word on the app version; StatusCode is a MobileAppVersionStatusCode name.
    /// </summary>
    public class VersionInfo
    {
        public string StatusCode { get; set; }
    }

    public enum MobileAppVersionStatusCode
    {
        UpToDate,
        UpdateAvailable,
        UpdateNecessary,
        Notification,
        ApplicationBlocked
    }

    public class AnsiomerkkiTieto
    {
        public string Icon { get; set; }
        public DateTime? Myonnettypvm { get; set; }
        public string MyonnettupvmTxt { get; set; }
        public string Esittajayhdistys { get; set; }
        public AnsiomerkkiInfo AnsiomerkkiInfo { get; set; }
    }

    public class AnsiomerkkiInfo
    {
        public string Ansiomerkki { get; set; }
    }

    /// <summary>
    /// A setting of the user kept on the server, for example "NotifikaatiotSallittu" = "True".
    /// </summary>
    public class KayttajanAsetus
    {
        public string Arvo { get; set; }
        public string AsetusNimi { get; set; }
        public int KayttajaId { get; set; }
    }

    public class OmatAsetukset
    {
        public List<KayttajanAsetus> KayttajanAsetukset { get; set; } = new List<KayttajanAsetus>();
    }

    /// <summary>
    /// Feedback from the member to a chosen recipient.
    /// </summary>
    public class Kayttajapalaute
    {
        public string LahettajaEmail { get; set; }
        public int KayttajaId { get; set; }
        public string Nimi { get; set; }
        public string Palaute { get; set; }
        public int SaajaId { get; set; }
    }

    /// <summary>
    /// A magazine subscription; a subscription that has ended has Loppupvm set.
    /// </summary>
    public class Lehtitilaus
    {
        public int Id { get; set; }
        public DateTime? Loppupvm { get; set; }
    }

    public class Linkki
    {
        public string Url { get; set; }
        public string Otsikko { get; set; }
        public string Kuvaus { get; set; }
    }

    /// <summary>
    /// The top level of the material tree.
    /// </summary>
    public class Materiaalilaji
    {
        public string Nimi { get; set; }
        public ICollection<Materiaalialilaji> Alilajit { get; set; } = new List<Materiaalialilaji>();
    }

    public class Materiaalialilaji
    {
        public string Nimi { get; set; }
        public ICollection<Materiaali> Materiaalit { get; set; } = new List<Materiaali>();
    }

    /// <summary>
    /// A file or a link. A null MimeType means the file cannot be viewed in the app.
    /// </summary>
    public class Materiaali
    {
        public string Nimi { get; set; }
        public string Koko { get; set; }
        public string Linkki { get; set; }
        public string MimeType { get; set; }
    }

    /// <summary>
    /// A content item of the membership card; a KategoriaId above 0 opens a sub-page.
    /// </summary>
    public class MobiilijasenkorttiSisalto
    {
        public int Id { get; set; }
        public int KategoriaId { get; set; }
        public string Nimi { get; set; }
        public string Kuvaus { get; set; }
        public string KuvaUrl { get; set; }
        public string NavigateUrl { get; set; }
    }

    /// <summary>
    /// The advertising banner of the front page.
    /// </summary>
    public class MobiilijasenkorttiMainos
    {
        public string KuvaUrl { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// A survey or message subscription made with a code.
    /// </summary>
    public class Tilauskoodi
    {
        public int Id { get; set; }
        public string Otsikko { get; set; }
        public bool Passiivinen { get; set; }
    }
}
