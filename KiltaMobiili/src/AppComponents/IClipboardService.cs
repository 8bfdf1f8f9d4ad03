/*
 * Platform contract for copying a piece of text to the clipboard.
 */
namespace KiltaMobiili.AppComponents
{
    public interface IClipboardService
    {
        void CopyToClipboard(string text);
    }
}
