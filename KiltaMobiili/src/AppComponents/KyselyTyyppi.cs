/*
 * One survey type, SurveyMonkey, which is also the default value zero.
 */
namespace KiltaMobiili.AppComponents
{
    public enum KyselyTyyppi
    {
        SurveyMonkey = 0
    }
}
