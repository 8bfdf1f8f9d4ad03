/*
 * Abstract base that exposes a name, a culture and a keyed string lookup, which returns null for
 * any key absent from its private dictionary.
 */
using System.Collections.Generic;

namespace KiltaMobiili.Language
{
    public abstract class LanguageResource
    {
        private readonly Dictionary<string, string> resources = new Dictionary<string, string>();

        public abstract string Name { get; }
        public abstract string Culture { get; }

        public string GetResourceValue( string key )
        {
            if (!resources.ContainsKey(key))
            {
                return null;
            }

            return resources[key];
        }
    }
}
