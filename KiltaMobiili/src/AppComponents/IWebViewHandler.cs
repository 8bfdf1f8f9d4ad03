/*
 * Contract for clearing a web view; it takes no arguments.
 */
namespace KiltaMobiili.AppComponents
{
    public interface IWebViewHandler
    {
        void ClearWebView();
    }
}
