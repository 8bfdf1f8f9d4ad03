/*
 * Contract for opening a URL, with a flag for whether to animate.
 */
namespace KiltaMobiili.AppComponents
{
    public interface INativeBrowserLauncher
    {
        void Launch(string Url, bool animate);
    }
}
