/*
 * Represents a language as a code in Value and a region in DefaultRegion. The private constructor
 * makes the four static properties the only way to get an instance, and each read builds a new
 * one, so compare Value, not references.
 */
using KT.Utils.Mobile;

namespace KiltaMobiili.Language
{
    public class Kieli
    {
        private Kieli(string value, string defaultRegion)
        {
            Value = value;
            DefaultRegion = defaultRegion;
        }

        public string Value { get; set; }
        public string DefaultRegion { get; set; }

        public static Kieli Undefined
        {
            get { return new Kieli("undefined", "undefined"); }
        }

        public static Kieli Suomi
        {
            get { return new Kieli("fi", "FI"); }
        }

        public static Kieli Ruotsi
        {
            get { return new Kieli("sv", "SE"); }
        }

        public static Kieli Englanti
        {
            get { return new Kieli("en", "US"); }
        }
    }
}
