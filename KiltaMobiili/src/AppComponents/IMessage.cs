/*
 * Contract for showing a text alert in a long or short form.
 */
namespace KiltaMobiili.AppComponents
{
    public interface IMessage
    {
        void LongAlert(string message);
        void ShortAlert(string message);
    }
}
