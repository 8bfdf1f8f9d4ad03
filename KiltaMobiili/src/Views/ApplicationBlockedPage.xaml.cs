using System;
using Xamarin.Forms;

using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels;

namespace KiltaMobiili.Views {
    public partial class ApplicationBlockedPage : BaseContentPage {
        /// <summary>
        /// Set only when the notification supplies both button text and an action; otherwise it
        /// stays null.
        /// </summary>
        private Action buttonAction;

        public ApplicationBlockedPage(ServerNotificationData data) {
            InitializeComponent();
            PageTitle.Text = data.NotificationTitle;
            PageContent.Text = data.NotificationContent;
            ActionButton.Text = data.NotificationButtonText;
            // The action button is hidden when either its text or its action is missing, so it
            // can't be clicked without a callback.
            if (data.NotificationButtonText == null || data.ButtonAction == null) {
                ActionButton.IsVisible = false;
            }
            else {
                buttonAction = data.ButtonAction;
            }
            // Only the two "available" notification types can be dismissed with OK.
            OkButton.IsVisible = data.Type == ServerNotificationData.NotificationType.NotificationAvailable || data.Type == ServerNotificationData.NotificationType.UpdateAvailable;
        }

        protected override bool OnBackButtonPressed() {
            // Returning true consumes the hardware back press, so the page cannot be closed that
            // way.
            return true;
        }

        private async void OnOkButtonClicked(object sender, EventArgs e) {
            // Closes this page, which is shown modally.
            await Navigation.PopModalAsync();
        }

        private async void OnActionButtonClicked(object sender, EventArgs e) {
            buttonAction();
        }
    }
}
