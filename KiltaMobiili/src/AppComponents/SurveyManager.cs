using System;
using System.Collections.Generic;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using Xamarin.Forms;

namespace KiltaMobiili.AppComponents
{
    /// <summary>
    /// A survey the member is asked to answer.
    /// </summary>
    public class SurveyModel
    {
        public int SurveyKiltaId { get; set; }
        public string SurveyHash { get; set; }
        public string Title { get; set; }
        public bool IsAnswered { get; set; }

        /// <summary>
        /// Opens the survey; completion gets true when the member finished it.
        /// </summary>
        public void Show(Action<bool> completion, int? tahoId)
        {
            DependencyService.Get<ISurveyMonkey>().Launch(this, completion, tahoId);
        }
    }

    /// <summary>
    /// The surveys of the member, in the order the service gives them.
    /// </summary>
    public class SurveyManager : List<SurveyModel>
    {
        /// <summary>
        /// True while the member is answering a survey, so no new fetch replaces it.
        /// </summary>
        public static bool KyselyTyonAlla { get; set; }

        /// <summary>
        /// Replaces the list with the surveys from the service and then calls onLoaded. A failed
        /// fetch keeps the list as it was.
        /// </summary>
        public async void HaeKyselytVerkosta(Action onLoaded)
        {
            KiltaAuthenticationManager authManager = KiltaAppContext.Current.KiltaAuthenticationManager;
            ApiResult<IEnumerable<SurveyModel>> result = await new KyselytWebRepository(KiltaAppContext.Current.Asetukset.WebApiUrl, authManager.AuthenticationToken).GetAll(authManager.UserData.TahoId);
            if (result.StatusOk)
            {
                Clear();
                AddRange(result.Result);
            }
            onLoaded();
        }
    }
}
