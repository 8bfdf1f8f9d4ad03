/*
 * Contract returning the current region and language code, both as strings.
 */
namespace KiltaMobiili.AppComponents
{
    public interface ILocale
    {
        string GetCurrentRegion();
        string GetCurrentLanguageCode();
    }
}
