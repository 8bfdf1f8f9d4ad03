// Stands in for Xamarin.Essentials' Browser, Launcher and Share: each hands the phone what it is to
// open or share, as one line through Platform.Output (Launcher starts a view intent, as on Android).
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        public static Task OpenAsync(Uri uri) => OpenAsync(uri, BrowserLaunchMode.SystemPreferred);

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            Platform.Output("browser: " + uri.OriginalString);
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Platform.Output("intent: android.intent.action.VIEW " + uri.OriginalString);
            return Task.CompletedTask;
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Uri { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Platform.Output($"share: {request.Title} | {request.Text} | {request.Uri}");
            return Task.CompletedTask;
        }
    }
}
