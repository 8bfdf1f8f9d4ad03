using System;
namespace KiltaMobiili.AppComponents
{
    /// <summary>
    /// tahoId is nullable, so callers may pass null. The completion callback receives a bool.
    /// </summary>
    public interface ISurveyMonkey
    {
        void Launch(SurveyModel model, Action<bool> completion, int? tahoId);
    }
}
