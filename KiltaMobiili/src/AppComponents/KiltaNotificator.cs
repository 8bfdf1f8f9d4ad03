/*
 * Shows a long platform alert with a localized message chosen from an HTTP status code. An
 * instance keeps a code for later display, while the static overload can be called directly.
 */
using KiltaMobiili.Language;
using System.Net;
using Xamarin.Forms;

namespace KiltaMobiili.AppComponents
{
    // Lisätty KiltaMobiili: Virheviestin näyttäminen
    public class KiltaNotificator
    {
        private readonly HttpStatusCode? _errorCode;

        public KiltaNotificator(HttpStatusCode? errorCode)
        {
            _errorCode = errorCode;
        }
        public void DisplayError()
        {
            DisplayError(_errorCode);
        }
        public static void DisplayError(HttpStatusCode? httpStatusCode)
        {
            // Requires an IMessage implementation registered with the dependency service, because
            // the result of Get is used without a null check.
            DependencyService.Get<IMessage>().LongAlert(getErrorString(httpStatusCode));
        }

        private string getErrorString()
        {
            return getErrorString(_errorCode);
        }
        private static string getErrorString(HttpStatusCode? error)
        {
            if (!error.HasValue)
            {
                return LanguageManager.Messages.ERROR_General;
            }
            else
            {

                // 401, 403 and 406 have their own texts; any other code, for example 404 or 500,
                // falls to the general error text, the same as a null code.
                switch (error.Value)
                {
                    case HttpStatusCode.Unauthorized:
                        return LanguageManager.Messages.HTTP_401;
                    case HttpStatusCode.Forbidden:
                        return LanguageManager.Messages.HTTP_403;
                    case HttpStatusCode.NotAcceptable:
                        return LanguageManager.Messages.HTTP_406;
                    default:
                        return LanguageManager.Messages.ERROR_General;
                }
            }
        }
    }
}
