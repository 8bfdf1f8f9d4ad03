/*
 * Hosts the Xamarin.Forms app on Android and routes two kinds of platform callbacks back into it.
 * OnCreate stores the instance statically, computes the screen size in density-independent units
 * and loads the app with the package version name. Activity results go to the caller through the
 * completion callback. Permission results either run the matching contact or calendar action
 * through DependencyService or show a denial message in a Snackbar.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Content;
using Android.Runtime;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using KiltaMobiili.AppComponents;
using System;
using KiltaMobiili.Language;
using Google.Android.Material.Snackbar;

namespace ixrovel.Droid
{
    [Activity(Label = "Ixrovel"
            , Exported = true
            , ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation
            , ScreenOrientation = ScreenOrientation.Portrait
            )]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        /// <summary>
        /// Assigned in OnCreate; the permission handler uses it to find the content view that
        /// anchors its Snackbars.
        /// </summary>
        public static MainActivity mainActivity;
        /// <summary>
        /// Callers set this before starting an activity for result; OnActivityResult invokes it
        /// with true for Result.Ok and false otherwise.
        /// </summary>
        public Action<bool> completion;

        protected override void OnCreate(Bundle bundle)
        {
            mainActivity = this;

            // These layout resources are set before base.OnCreate so the Forms activity has them
            // when it builds its toolbar and tabs.
            FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;
            FormsAppCompatActivity.TabLayoutResource = Resource.Layout.Tabbar;

            base.OnCreate(bundle);

            // Converts pixels to density-independent units, truncating the fraction: 1080 pixels
            // at density 2.625 gives 411.43, stored as 411.
            KiltaMobiili.App.ScreenWidth = (int)(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density);
            KiltaMobiili.App.ScreenHeight = (int)(Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Density);

            // Forms.Init runs before LoadApplication because the app's pages need an initialised
            // Forms platform.
            Forms.Init(this, bundle);

            LoadApplication(new IxrovelApp(GetVersion()));
        }

        private string GetVersion()
        {
            // versionCode nostaa build numeroa (num) jokapäivä buildien haaraumisen mukaan -> ei tarpeeksi yksilöllinen
            return ApplicationContext.PackageManager.GetPackageInfo(ApplicationContext.PackageName, 0).VersionName;
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent intent)
        {
            base.OnActivityResult(requestCode, resultCode, intent);

            // Any result other than Ok, including a cancelled activity, reports false.
            if (resultCode == Result.Ok)
            {
                try
                {
                    // A failure while reading the extra is caught, so completion(true) still runs.
                    string encodedMessage = intent.GetStringExtra("smRespondent");
                }
                catch (Exception)
                {
                }

                completion(true);
            }
            else
            {
                completion(false);
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            Messages KiltaMobiiliMessages = LanguageManager.Messages;

            switch (requestCode)
            {
                case (int)AndroidRequestPermissionsCode.RequestContact:
                    // An empty result array, as when the request is interrupted, is treated as a
                    // denial.
                    if (grantResults.Length > 0 && grantResults[0] == Android.Content.PM.Permission.Granted)
                    {
                        DependencyService.Get<IContactHandler>().AddContact();
                    }
                    else
                    {
                        Snackbar.Make(mainActivity.FindViewById(Android.Resource.Id.Content), KiltaMobiiliMessages.YhteystiedotLupaHylatty, Snackbar.LengthShort).Show();
                    }

                    break;
                case (int)AndroidRequestPermissionsCode.RequestCalendar:
                    // The calendar request needs two permissions, and both must be granted; fewer
                    // than two results count as a denial.
                    if (grantResults.Length > 1 && grantResults[0] == Android.Content.PM.Permission.Granted && grantResults[1] == Android.Content.PM.Permission.Granted)
                    {
                        DependencyService.Get<ICalendarHandler>().AddEventToCalendar();
                    }
                    else
                    {
                        Snackbar.Make(mainActivity.FindViewById(Android.Resource.Id.Content), KiltaMobiiliMessages.KalenteriLupaHylatty, Snackbar.LengthShort).Show();
                    }

                    break;
                default:
                    // Request codes not handled here are passed to the base activity.
                    base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                    break;
            }
        }
    }
}
