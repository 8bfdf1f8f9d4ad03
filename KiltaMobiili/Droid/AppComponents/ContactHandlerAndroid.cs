/*
 * Stores the caller's action and runs it at once when the write-contacts permission is already
 * held; otherwise it requests that permission, and the stored action only runs when AddContact is
 * called later. CreateContact opens the contacts app's insert screen, filled with the name, phone
 * and email, and then raises ContactAdded.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Provider;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Droid.AppComponents;
using Xamarin.Forms;

[assembly: Dependency(typeof(ContactHandlerAndroid))]
namespace KiltaMobiili.Droid.AppComponents
{
    /// <summary>
    /// Saves a contact through the phone's contacts app. Without the contacts permission it is asked
    /// first with the contacts request code; the activity's permission result then calls AddContact.
    /// </summary>
    public class ContactHandlerAndroid : IContactHandler
    {
        private Action addContact;

        public bool ContactExisted { get; set; }
        public Action ContactAdded { get; set; }

        public void AskPermission(Action addContact)
        {
            // Stored before the check so that AddContact can run it later. A new call replaces any
            // earlier action.
            this.addContact = addContact;
            // The cast throws if the Forms context is not an Activity.
            Activity activity = (Activity)Forms.Context;

            if (activity.CheckSelfPermission(Manifest.Permission.WriteContacts) == Permission.Granted)
            {
                AddContact();
            }
            else
            {
                activity.RequestPermissions(new[] { Manifest.Permission.WriteContacts }, (int)AndroidRequestPermissionsCode.RequestContact);
            }
        }

        public void AddContact()
        {
            addContact?.Invoke();
        }

        public void CreateContact(ContactInfo contact)
        {
            Intent intent = new Intent(Intent.ActionInsert);
            intent.SetType(ContactsContract.Contacts.ContentType);
            // Trimmed so that a missing first or last name leaves no stray space. For example, a
            // null first name and "Virtanen" gives "Virtanen".
            intent.PutExtra(ContactsContract.Intents.Insert.Name, $"{contact.FirstName} {contact.LastName}".Trim());
            intent.PutExtra(ContactsContract.Intents.Insert.Phone, contact.PhoneNumber);
            intent.PutExtra(ContactsContract.Intents.Insert.Email, contact.Email);
            Forms.Context.StartActivity(intent);
            // StartActivity does not wait for the user, so this fires as soon as the insert screen
            // is launched.
            ContactAdded?.Invoke();
        }
    }
}
