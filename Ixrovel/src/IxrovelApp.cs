using KiltaMobiili;
using KiltaMobiili.Language;
using Ixrovel.Language;
using Xamarin.Forms;

namespace ixrovel
{
    public class IxrovelApp : KiltaMobiili.App
    {

        public IxrovelApp(string version) : base(version, "Ixrovel", false)
        {

            // Texts are added before navigation so that the first page shown can already look them
            // up.
            LanguageManager.AddResourcesToDictionary<CustomContent>(LanguageManagerIxrovel.CustomContent);

            NavigateToMainPage();
        }


        protected override void OnStart()
        {
            // Handle when your app starts

        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps

        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
