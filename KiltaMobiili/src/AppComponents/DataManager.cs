/*
 * Holds the web API address, token, member id and data lifetime for the signed-in user, and builds
 * a fresh repository on each call to fetch that user's memberships or settings. The shared
 * Instance is assigned by LoginHelper.DoLogin once the authentication manager holds the token and
 * member id, and that same login step fills AppResources.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;

namespace KiltaMobiili.AppComponents
{
    public class DataManager
    {
		protected readonly string webApiUrl;
		protected readonly AuthenticationToken authToken;
		protected readonly int tahoId;
		protected readonly TimeSpan dataLifeTime;

		public DataManager(string webApiUrl, AuthenticationToken authToken, int tahoId, TimeSpan dataLifeTime)
		{
			this.webApiUrl = webApiUrl;
			this.authToken = authToken;
			this.tahoId = tahoId;
			this.dataLifeTime = dataLifeTime;
		}


		/// <summary>
		/// Null until assigned; each login replaces it with a new object, so earlier references
		/// keep the previous user's token and id.
		/// </summary>
		public static DataManager Instance { get; set; }


        /// <summary>
        /// Each call makes a new web request scoped to the stored member id; nothing is cached
        /// here.
        /// </summary>
        public virtual async Task<ApiResult<IEnumerable<Jasenyys>>> HaeKayttajanJasenyydet()
        {
			return await new JasenyysWebRepository(webApiUrl, authToken).GetAll(tahoId);
        }


		public virtual async Task<ApiResult<IEnumerable<KayttajanAsetus>>> HaeKayttajanAsetukset()
		{
			return await new KayttajanAsetusWebRepository(webApiUrl, authToken).GetAll(tahoId);
		}


        public Dictionary<string, string> AppResources { get; set; }
	}
}
