/*
 * Three states, Loading, NothingFound and Error, numbered 0 to 2. DataCountZero and
 * InformationNotAvailable are aliases for NothingFound and Error.
 */
namespace KiltaMobiili.AppComponents
{
    public enum EmptyViewTemplateState
    {
        Loading,
        NothingFound,
        Error,
        DataCountZero = NothingFound,
        InformationNotAvailable = Error
    }
}
