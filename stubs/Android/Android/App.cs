// Stands in for Android.App of Xamarin.Android: activities, their attribute and the application
// context. The phone (Phone.Screen) creates the activities and calls their lifecycle methods.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public enum Result
    {
        Ok = -1
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class Activity : Context
    {
        View contentView;

        public Intent Intent { get; set; }
        public override Context ApplicationContext => Application.Context;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        // On a launcher activity at the root of its task, Back moves the task to the background.
        public virtual void OnBackPressed() => Phone.Screen.MoveToBackground();

        public View FindViewById(int id) => id == Android.Resource.Id.Content ? contentView ??= new View(this) : null;

        public Permission CheckSelfPermission(string permission) => Phone.Screen.CheckPermission(permission);

        public void RequestPermissions(string[] permissions, int requestCode) => Phone.Screen.RequestPermissions(this, permissions, requestCode);

        internal void PerformCreate(Bundle bundle) => OnCreate(bundle);
        internal void PerformStart() => OnStart();
        internal void PerformStop() => OnStop();
        internal void PerformRequestPermissionsResult(int requestCode, string[] permissions, Permission[] results) => OnRequestPermissionsResult(requestCode, permissions, results);
    }

    public class NotificationManager
    {
        // This phone shows no notifications, so there is none to cancel (and no badge counted from them).
        public void CancelAll() { }
    }
}
