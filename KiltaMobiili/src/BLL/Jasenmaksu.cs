using System;
using System.Collections.Generic;

namespace KiltaMobiili.BLL
{
    /// <summary>
    /// A membership fee or a fee exemption of the member.
    /// </summary>
    public class Jasenmaksu
    {
        public DateTime Alkupvm { get; set; }
        public DateTime? Loppupvm { get; set; }
        public decimal Summa { get; set; }
        public Jasenyys Jasenyys { get; set; }
        public string LaskutiedostoUrl { get; set; }

        /// <summary>
        /// The payment form's parameters; null when the fee cannot be paid in the app.
        /// </summary>
        public Dictionary<string, string> MaksuParams { get; set; }

        public DateTime? Tositepvm { get; set; }

        public JasenmaksuTila Tila { get; set; }
        public JasenmaksuTyyppi Tyyppi { get; set; }
    }

    public enum JasenmaksuTila
    {
        Avoin,
        VapautusKasittelyssa,
        Hyvaksytty
    }

    public enum JasenmaksuTyyppi
    {
        Jasenmaksu,
        Vapautus
    }

    /// <summary>
    /// The fee price list: a share of the salary within optional limits, or a fixed monthly fee
    /// for entrepreneurs.
    /// </summary>
    public class JasenmaksuHinnasto
    {
        public decimal ProsenttiPalkasta { get; set; }
        public decimal? SummaVahintaan { get; set; }
        public decimal? SummaEnintaan { get; set; }
        public decimal? YrittajaKuukausimaksu { get; set; }
    }

    /// <summary>
    /// A request to be exempted from the fee for a period. Id 0 is a new request.
    /// </summary>
    public class Jasenmaksuvapautus
    {
        public int Id { get; set; }
        public int SyyId { get; set; }
        public int TahoId { get; set; }
        public DateTime Alkupvm { get; set; }
        public DateTime Loppupvm { get; set; }
        public DateTime Luotu { get; set; }
        public string Luoja { get; set; }
    }

    public class JasenmaksuvapautuksenSyy
    {
        public int Id { get; set; }
        public string Syy { get; set; }
    }

    /// <summary>
    /// A self-paying member's fee and the reference to pay it with.
    /// </summary>
    public class ItsemaksavanViitetieto
    {
        public string Jasenmaksu { get; set; }
        public string Maksuviite { get; set; }
        public string Virtuaaliviivakoodi { get; set; }
        public string Tilinumero { get; set; }
    }
}
