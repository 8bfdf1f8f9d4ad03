/*
 * Contract for setting the badge to an integer or clearing it.
 */
namespace KiltaMobiili.AppComponents
{
    public interface IUpdateBadge
    {
        void UpdateBadgeNumber(int number);
        void ClearBadgeNumber();
    }
}
