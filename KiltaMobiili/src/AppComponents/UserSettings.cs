using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using KiltaMobiili.BLL;

namespace KiltaMobiili.AppComponents
{
    /// <summary>
    /// The signed-in user's settings kept on the server. A new instance is filled at each login.
    /// </summary>
    public class UserSettings
    {
        public static UserSettings KayttajanAsetukset { get; set; }

        /// <summary>
        /// Allowed until the user has saved otherwise.
        /// </summary>
        public bool NotifikaatiotSallittu { get; set; } = true;

        public async Task TaytaAsetukset()
        {
            ApiResult<IEnumerable<KayttajanAsetus>> result = await DataManager.Instance.HaeKayttajanAsetukset();
            KayttajanAsetus asetus = result.Result?.FirstOrDefault(x => x.AsetusNimi == "NotifikaatiotSallittu");
            if (result.StatusOk && bool.TryParse(asetus?.Arvo, out bool sallittu))
            {
                NotifikaatiotSallittu = sallittu;
            }
        }
    }
}
