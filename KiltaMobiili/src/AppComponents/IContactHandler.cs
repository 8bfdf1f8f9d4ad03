/*
 * Contract for contacts: asking permission with a follow-up action, adding or creating a contact,
 * plus settable existed and added members.
 */
using System;
namespace KiltaMobiili.AppComponents
{
    public interface IContactHandler
    {
        void AskPermission(Action addContact);
        void AddContact();
        void CreateContact(ContactInfo contact);
        bool ContactExisted { get; set; }
        Action ContactAdded { get; set; }
    }
}
