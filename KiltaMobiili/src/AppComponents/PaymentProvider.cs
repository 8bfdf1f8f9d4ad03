/*
 * Payment providers numbered 1 to 3, with none as the zero default.
 */
namespace KiltaMobiili.AppComponents
{
    public enum PaymentProvider
    {
        none = 0,
        paytrail = 1,
        checkout = 2,
        nordeaConnect = 3
    }
}
