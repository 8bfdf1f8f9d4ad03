/*
 * Class attribute that tags a type with a culture string; CultureEquals compares it by exact,
 * case-sensitive equality, and the parameterless form stores null.
 */
using System;

namespace KiltaMobiili.Language
{
    [AttributeUsage(AttributeTargets.Class)]
    public class LanguageResourceAttribute : Attribute
    {
        private readonly string _culture;

        public LanguageResourceAttribute()
        {

        }

        public LanguageResourceAttribute(string culture)
        {
            _culture = culture;
        }

        public bool CultureEquals(string culture)
        {
            return _culture == culture;
        }
    }
}
