/*
 * Numbers the app's sections from 1 to 29 with no gaps. No member has the value zero, so
 * default(AppSection) is not a named section. The last few members keep Finnish names beside the
 * English ones.
 */
namespace KiltaMobiili.AppComponents
{
    public enum AppSection
    {
        FrontPage = 1,
        MembershipInfo = 2,
        MembershipFee = 3,
        Benefits = 4,
        NewsAndEvents = 5,
        ContactInfo = 6,
        Other = 7,
        AssociationBenefits = 8,
        Messages = 9,
        News = 10,
        Feedback = 11,
        ShareApp = 12,
        Survey = 13,
        OrderSurvey = 14,
        Materials = 15,
        Insurance = 16,
        RecommendMembership = 17,
        AddMember = 18,
        MembershipNews = 19,
        Links = 20,
        InformationBank = 21,
        Events = 22,
        Recipe = 23,
        Digiguide = 24,
        PracticeEvents = 25,
        SelfEvaluation = 26,
        Huomio = 27,
        Jasenasiat = 28,
        Tyosuhdeasiat = 29,
    }
}
