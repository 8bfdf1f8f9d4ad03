/*
 * Returns the string when it has content, or otherwise the configured empty-field marker, which is
 * read once at first use of the class.
 */
using System;
using KiltaMobiili.Asetukset;

namespace KiltaMobiili.AppComponents
{
    public static class FieldHelper
    {
		private static readonly string Merkki = AsetuksetBase.HaeAsetukset().TyhjakenttaMerkki;


		public static string SetValue(this string Value)
		{
            if (!String.IsNullOrEmpty(Value))
            {
				return Value;
            }
            else
            {
				return Merkki;
            }
		}
	}
}
