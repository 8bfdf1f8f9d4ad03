/*
 * Carries one notification's title, content, button label, button callback and kind. Type is a
 * field whose default, NoData, is zero.
 */
using System;
namespace KiltaMobiili.ViewModels
{
    public class ServerNotificationData
    {
        public string NotificationTitle { get; set; }
        public string NotificationContent { get; set; }
        public string NotificationButtonText { get; set; }
        public Action ButtonAction { get; set; }
        public NotificationType Type;

        public enum NotificationType
        {
            NoData = 0,
            Blocked = 1,
            UpdateRequired = 2,
            UpdateAvailable = 3,
            NotificationAvailable = 4
        }
    }
}
