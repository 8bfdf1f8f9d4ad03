/*
 * Eight member fields numbered 1 to 8; zero is not a named value.
 */
namespace KiltaMobiili.AppComponents
{
    public enum Jasentieto
    {
        Etunimi = 1,
        Sukunimi = 2,
        Osoite = 3,
        Puhelin = 4,
        Matkapuhelin = 5,
        Email = 6,
        Email2 = 7,
        Syntymavuosi = 8,
    }
}
