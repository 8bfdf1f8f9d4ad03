/*
 * Shows the splash theme as the launcher activity, then starts MainActivity; NoHistory keeps the
 * splash screen off the back stack. Before that, it checks the launch intent's extras for a
 * google.message_id to record whether a push notification opened the app.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace ixrovel.Droid
{
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            HandleExtras(Intent);

            StartActivity(typeof(MainActivity));
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            HandleExtras(intent);
        }

        void HandleExtras(Intent intent)
        {
            if (intent.Extras != null)
            {
                foreach (string key in intent.Extras.KeySet())
                {
                    string value = intent.Extras.GetString(key);
                }

                string msgId = intent.Extras.GetString("google.message_id", string.Empty);
                // A missing or empty id sets the flag to false; an intent with no extras leaves it
                // unchanged.
                KiltaMobiili.App.LaunchedFromPushNotification = !string.IsNullOrEmpty(msgId);
            }
        }
    }
}
