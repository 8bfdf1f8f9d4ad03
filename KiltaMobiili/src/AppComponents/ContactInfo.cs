/*
 * Plain data holder for a person's name, phone number and email address, all settable strings.
 */
namespace KiltaMobiili.AppComponents
{
    public class ContactInfo
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }

        public ContactInfo() { }
    }
}
