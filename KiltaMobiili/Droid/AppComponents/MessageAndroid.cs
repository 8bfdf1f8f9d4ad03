/*
 * Shows a message as an Android toast on the application context, which needs no activity. The two
 * methods differ only in how long the toast stays on screen.
 */
using Android.Widget;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Droid.AppComponents;
using Xamarin.Forms;

[assembly: Dependency(typeof(MessageAndroid))]
namespace KiltaMobiili.Droid.AppComponents
{
    /// <summary>
    /// Shows the message as a toast, long or short.
    /// </summary>
    public class MessageAndroid : IMessage
    {
        public void LongAlert(string message)
        {
            Toast.MakeText(Android.App.Application.Context, message, ToastLength.Long).Show();
        }

        public void ShortAlert(string message)
        {
            Toast.MakeText(Android.App.Application.Context, message, ToastLength.Short).Show();
        }
    }
}
