/*
 * Three menu item kinds; Huomio comes first, so it is the default value.
 */
namespace KiltaMobiili.ViewModels
{
    public enum MainMenuItemType
    {
        Huomio,
        VaaliHuomio,
        Muu,
    }
}
