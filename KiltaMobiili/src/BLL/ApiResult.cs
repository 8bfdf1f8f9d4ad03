using System;
using System.Collections.Generic;
using System.Reflection;

namespace KiltaMobiili.BLL
{
    /// <summary>
    /// The outcome of one web API call. StatusOk follows StatusCode, and a list result that
    /// failed still carries an empty list, because callers enumerate Result without checking.
    /// </summary>
    public class ApiResult<T>
    {
        public ApiResult()
        {
            Result = TyhjaTulos();
        }

        public T Result { get; set; }

        public ApiResultStatusCode StatusCode { get; set; }

        public bool StatusOk => StatusCode == ApiResultStatusCode.Ok;

        /// <summary>
        /// The HTTP status the server answered with; null when no answer came.
        /// </summary>
        public System.Net.HttpStatusCode? HttpStatusCode { get; set; }

        /// <summary>
        /// An empty List for a list type (IEnumerable, ICollection, IList or List of X), else
        /// default.
        /// </summary>
        private static T TyhjaTulos()
        {
            Type tyyppi = typeof(T);
            if (!tyyppi.IsConstructedGenericType || tyyppi.GenericTypeArguments.Length != 1)
            {
                return default(T);
            }
            Type lista = typeof(List<>).MakeGenericType(tyyppi.GenericTypeArguments[0]);
            return tyyppi.GetTypeInfo().IsAssignableFrom(lista.GetTypeInfo()) ? (T)Activator.CreateInstance(lista) : default(T);
        }
    }

    /// <summary>
    /// Ok, OK and Success are one value, so a caller may test success with any of the three.
    /// WebApiError is 0, so a result nobody has set counts as failed.
    /// </summary>
    public enum ApiResultStatusCode
    {
        WebApiError = 0,
        Ok = 1,
        OK = Ok,
        Success = Ok,
        Expired,
        MembershipExpired,
        Forbidden,
        MalformedStatement,
        TilauksenKoodiaEiLöydy,
        JoTilattuTilausKoodi,
        TilauksenVoimassaolonViimePäivämäärää
    }
}
