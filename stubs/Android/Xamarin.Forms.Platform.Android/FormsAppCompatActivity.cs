// Stands in for Xamarin.Forms' Android activity (FormsAppCompatActivity): it holds the loaded
// application, sends it start, sleep and resume with the activity's lifecycle, and hands Back to its
// pages. The phone (Phone.Screen) shows the application's pages.
using System.Linq;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        bool started;

        public static int ToolbarResource { get; set; }
        public static int TabLayoutResource { get; set; }

        internal Application Application { get; private set; }

        protected void LoadApplication(Application application)
        {
            Application.SetCurrentApplication(application);
            Application = application;
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (started)
                Application?.SendResume();
            else
                Application?.SendStart();
            started = true;
        }

        protected override void OnStop()
        {
            base.OnStop();
            Application?.SendSleep();
        }

        public override void OnBackPressed()
        {
            var navigation = Application.MainPage.Navigation;
            var modal = navigation.ModalStack.LastOrDefault();
            if (modal != null)
            {
                if (!modal.SendBackButtonPressed())
                    navigation.PopModalAsync();
            }
            else if (!Application.MainPage.SendBackButtonPressed())
                base.OnBackPressed();
        }
    }
}
