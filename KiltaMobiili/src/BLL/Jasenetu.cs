using System.Collections.Generic;

namespace KiltaMobiili.BLL
{
    /// <summary>
    /// A category of member benefits and the providers in it.
    /// </summary>
    public class Jasenetukategoria
    {
        public Jasenetukategoria()
        {
            Palveluntarjoajat = new List<TahoJasenpalvelukuvaus>();
        }

        public string Nimi { get; set; }
        public ICollection<TahoJasenpalvelukuvaus> Palveluntarjoajat { get; set; }
    }

    /// <summary>
    /// A benefit provider. KayttoKertoja is how many times the member can still use the benefit.
    /// </summary>
    public class TahoJasenpalvelukuvaus
    {
        public int Id { get; set; }
        public string TarjoajanNimi { get; set; }
        public string Kuvaus { get; set; }
        public string Url { get; set; }
        public string KuvaUrl { get; set; }
        public byte[] Kuva { get; set; }
        public int KayttoKertoja { get; set; }
        public bool OnkoEtujaMerkitty { get; set; }
        public JasenetuTyyppi Tyyppi { get; set; }
    }

    public enum JasenetuTyyppi
    {
        Yleinen,
        Ilmainen,
        Rajoitettu,
        Arvonta
    }

    /// <summary>
    /// A single benefit of a provider.
    /// </summary>
    public class Jasenetu
    {
        public string Palvelu { get; set; }
        public string Url { get; set; }
        public byte[] Kuva { get; set; }
        public string KuvaUrl { get; set; }
    }
}
