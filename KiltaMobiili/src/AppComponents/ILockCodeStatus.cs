/*
 * Contract reporting, as a bool, whether a lock code is set.
 */
namespace KiltaMobiili.AppComponents
{
    public interface ILockCodeStatus
    {
        bool IsLockCodeSet();	
    }
}
