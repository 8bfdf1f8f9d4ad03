/*
 * Contract with one Validate call that returns true or false.
 */
namespace KiltaMobiili.AppComponents
{
    public interface IValidationService
    {
        bool Validate();
    }
}
