/*
 * Contract with one operation, CloseApp, for closing the app.
 */
namespace KiltaMobiili.AppComponents
{
    public interface IProcessManager
    {
        void CloseApp();
    }
}
