/*
 * Integer codes for contact and calendar permission requests, starting at zero.
 */
namespace KiltaMobiili.AppComponents
{
    public enum AndroidRequestPermissionsCode
    {
        RequestContact = 0,
        RequestCalendar = 1,
    }
}
