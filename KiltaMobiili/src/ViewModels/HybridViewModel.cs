/*
 * Refreshes the access token by reloading user data through authManager, then copies the
 * OAuthManager token into the KiltaAuthenticationManager singleton. The reload task is static, so
 * overlapping calls from any instance all await one reload.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.WebApi;
using System.Threading.Tasks;

namespace KiltaMobiili.ViewModels
{
    public class HybridViewModel : ViewModelBase
    {
        KiltaAuthenticationManager authManager;
        public HybridViewModel(KiltaAuthenticationManager kiltaAuthenticationManager)
        {
            authManager = kiltaAuthenticationManager;
        }

        private static Task _tahoRefreshTask;
        public async Task UpdateAccessToken()
        {
            if (_tahoRefreshTask == null || _tahoRefreshTask.IsCompleted)
                _tahoRefreshTask = authManager.ReloadUserData();
            await _tahoRefreshTask;
            KiltaAuthenticationManager.GetInstance().AuthenticationToken = OAuthManager.Instance().AuthenticationToken;
        }
    }
}
