/*
 * Matches MuokattavaJasentieto value for value, 1 to 9, including Jasennumero as 9.
 */
namespace KiltaMobiili.AppComponents
{
    public enum ValidoitavaJasentieto
    {
        Etunimi = 1,
        Sukunimi = 2,
        Osoite = 3,
        Puhelin = 4,
        Matkapuhelin = 5,
        Email = 6,
        Email2 = 7,
        Syntymavuosi = 8,
        Jasennumero = 9,
    }
}
