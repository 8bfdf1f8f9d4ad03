/*
 * Class attribute that stores one configuration identifier and compares it with a given one by
 * ordinal string equality, so case matters.
 */
using System;

namespace KiltaMobiili.AppComponents
{
    [AttributeUsage(AttributeTargets.Class)]
    public class Konfiguraatioversio : System.Attribute
    {
        private string konfiguraatiotunnus;
        public Konfiguraatioversio(string konfiguraatio)
        {
            konfiguraatiotunnus = konfiguraatio;
        }

        public bool VersionEquals(string konfiguraatio)
        {
            return (konfiguraatiotunnus == konfiguraatio);
        }
    }
}
