/*
 * Three benefit categories, numbered 0 to 2 in declaration order.
 */
namespace KiltaMobiili.ViewModels
{
    public enum EtuKategoriat
    {
        Valtakunnalliset,
        Yhdistyskohtaiset,
        Alueelliset
    }
}
