using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;

namespace KiltaMobiili.AppComponents
{
    /// <summary>
    /// Gets the payment page of a fee: the fee's payment parameters go to the payment service as
    /// a form, and its answer is the page content to show.
    /// </summary>
    public class PaymentUtilities : WebRepositoryBase
    {
        public PaymentUtilities() : base(KiltaAppContext.Current.Asetukset.WebApiUrl, KiltaAppContext.Current.KiltaAuthenticationManager.AuthenticationToken)
        {
        }

        public Task<ApiResult<string>> GetPaymentContent(Dictionary<string, string> maksuParams)
        {
            return Post<string>("maksu", new FormUrlEncodedContent(maksuParams));
        }
    }
}
