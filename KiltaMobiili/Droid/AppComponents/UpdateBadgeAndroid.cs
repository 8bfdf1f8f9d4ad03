using Android.App;
using Android.Content;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Droid.AppComponents;
using Xamarin.Forms;

[assembly: Dependency(typeof(UpdateBadgeAndroid))]
namespace KiltaMobiili.Droid.AppComponents
{
    /// <summary>
    /// Android draws the launcher badge from the app's notifications, so the badge is cleared by
    /// cancelling them and a number of its own cannot be set.
    /// </summary>
    public class UpdateBadgeAndroid : IUpdateBadge
    {
        public void UpdateBadgeNumber(int number)
        {
        }

        public void ClearBadgeNumber()
        {
            var notificationManager = (NotificationManager)Android.App.Application.Context.GetSystemService(Context.NotificationService);
            notificationManager.CancelAll();
        }
    }
}
