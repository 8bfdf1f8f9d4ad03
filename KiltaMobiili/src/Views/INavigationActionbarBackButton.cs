/*
 * Contract for a view that exposes a readable and writable back button text.
 */
namespace KiltaMobiili.Views
{
    public interface INavigationActionbarBackButton
    {
        string BackButtonText { get; set; }
    }
}
