/*
 * Two contact subjects, numbered 1 and 2; zero has no name.
 */
namespace KiltaMobiili.AppComponents
{
    public enum YhteydenottoAsia
    {
        Jasenasia = 1,
        Tyosuojelu = 2,
    }
}
