/*
 * Declares the application class as a partial Xamarin.Forms Application subclass.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ixrovel
{
    public partial class App : Application
    {
        public App()
        {
        }
    }
}
