using KiltaMobiili.AppComponents;
using KiltaMobiili.Droid.AppComponents;
using Xamarin.Forms;

[assembly: Dependency(typeof(LocaleAndroid))]
namespace KiltaMobiili.Droid.AppComponents
{
    /// <summary>
    /// The phone's language and region, for example "fi" and "FI".
    /// </summary>
    public class LocaleAndroid : ILocale
    {
        public string GetCurrentLanguageCode()
        {
            return Java.Util.Locale.Default.Language;
        }

        public string GetCurrentRegion()
        {
            return Java.Util.Locale.Default.Country;
        }
    }
}
