/*
 * Keeps the signed-in user, the access token and the refresh token in memory, loading them lazily
 * from persistent settings and writing changes back. Login calls the login service, then sets the
 * user data, the token and the stored user in that order; logout notifies OAuth or the server,
 * clears stored data and resets the in-memory state. One shared instance is created through
 * GetInstance, and the token getter relies on the user data getter to restore a token after a
 * restart.
 */
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.Settings;
using KiltaMobiili.Views;
using KiltaMobiili.WebApi;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace KiltaMobiili.AppComponents
{
    public class KiltaAuthenticationManager
    {
		static protected KiltaAuthenticationManager instance;

		protected string webApiUrl;

        private Taho _userData;
		private AuthenticationToken refreshToken;
		private AuthenticationToken authenticationToken;


		#region - - - - - - Constructors and Properties - - - - - -

		protected KiltaAuthenticationManager(string webApiUrl)
		{
			this.webApiUrl = webApiUrl;
		}


		public AuthenticationToken RefreshToken
		{
			get
            {
				if(refreshToken == null)
                {
					// With nothing cached, this wraps whatever the settings hold, even null data,
					// so the getter never returns null and HasRefreshToken can read Data directly.
					refreshToken = new AuthenticationToken(PersistentSettings.RefreshToken, TokenType.OAuthRefreshToken, 0);
                }

				return refreshToken;
            }
			set
			{
				refreshToken = value;

				// Null clears the stored value too, so the next get builds a token whose data is
				// null.
				if(value == null)
                {
					PersistentSettings.RefreshToken = null;
                }
				else
                {
					PersistentSettings.RefreshToken = refreshToken.Data;
                }
			}
		}


		public AuthenticationToken AuthenticationToken
		{
			get
            {
				if(authenticationToken == null)
				{
					// Reading UserData fills authenticationToken from the stored user as a side
					// effect, so a token survives restarts without a separate load.
					Taho currentUserData = UserData;
				}

				return authenticationToken;
			}
			set
			{
				authenticationToken = value;
			}
		}


		public Taho UserData
        {
			get
			{
				if (_userData == null)
				{
					_userData = PersistentSettings.Taho;

					if (_userData != null)
					{
						// The token type comes from the stored user, and the token is built only
						// on this first load from storage.
						authenticationToken = new AuthenticationToken(_userData.AuthToken, _userData.TokenType, 0);
					}
				}

				return _userData;
			}
			// Changes only memory; storage is written through SaveUserToLocalStorage, and the
			// token is not touched.
			set
			{
				_userData = value;
			}
		}


		public bool UserIsAuthenticated
		{
			get
            {
				// True when a token is in memory or can be rebuilt from the stored user.
				return (AuthenticationToken != null) ? true : false;
            }
		}	
		
		
		public bool HasRefreshToken
        {
			get
            {
				// Safe to read Data because the RefreshToken getter never returns null.
				return (string.IsNullOrWhiteSpace(this.RefreshToken.Data) == false);
            }
        }
		
		
		#endregion

		#region - - - - - - Public methods - - - - - -

		public async Task<bool> DoLogin(string username, string password, bool oAuthLoginInUse = false)
		{
			ApiResult<Taho> result = await GetLoginResult(username, password, oAuthLoginInUse);

			if (result.StatusOk == true)
			{
				UserData = result.Result;
				// The token type records how the user logged in: OAuth credentials or a username.
				AuthenticationToken = new AuthenticationToken(UserData.AuthToken, oAuthLoginInUse ? TokenType.OAuthValtuutustiedot : TokenType.Kayttajanimi, 0);
				SaveUserToLocalStorage(UserData);
			}

			return result.StatusOk;
		}


		/// <summary>
		/// Same steps as DoLogin, but returns the whole API result so callers can inspect the
		/// status code or the user.
		/// </summary>
		public async Task<ApiResult<Taho>> DoLoginGetResult(string username, string password, bool oAuthLoginInUse = false)
		{
			ApiResult<Taho> result = await GetLoginResult(username, password, oAuthLoginInUse);

			if (result.StatusOk == true)
			{
				UserData = result.Result;
				AuthenticationToken = new AuthenticationToken(result.Result.AuthToken, oAuthLoginInUse ? TokenType.OAuthValtuutustiedot : TokenType.Kayttajanimi, 0);
				SaveUserToLocalStorage(result.Result);
			}

			return result;
		}


		public static KiltaAuthenticationManager GetInstance(string webApiUrl=null)
		{
			// Only the first call's URL is kept; a first call without one leaves webApiUrl null
			// for every later login request.
			return instance ?? (instance = new KiltaAuthenticationManager(webApiUrl));
		}


		private async Task<ApiResult<Taho>> GetLoginResult(string username, string password, bool oAuthLoginInUse = false)
		{
			LoginManager manager = new LoginManager(webApiUrl);
			// The grant type is fixed to password for both login kinds.
			return await manager.Login(username, password, oAuthLoginInUse, "password");
		}


		public async Task InvalidateAuthentication()
		{
			// With no user loaded this returns at once, so a repeated call does nothing.
			if(UserData != null)
			{
				KiltaAppContext context = KiltaAppContext.Current;

				// An initialized OAuth session logs out through OAuth; otherwise the server logoff
				// runs only when enabled in settings and a connection exists. Local data is
				// deleted in every case.
				if(OAuthManager.Instance().IsInitialized)
				{
					await OAuthManager.Instance().Logout(false);
				}
				else if(context.Asetukset.ServerLogoffEnabled == true && context.NetworkHelper.IsConnectionAvailable() == true)
				{
					await new TahoWebRepository(webApiUrl, AuthenticationToken).Logoff(UserData.TahoId);	
				}

				DeleteAllLocalData();

				// Storage is already cleared, so the lazy getters now return null and
				// UserIsAuthenticated becomes false.
				UserData = null;
				AuthenticationToken = null;
			}
		}

		
		private void DeleteAllLocalData()
		{
			// Clears both the cached refresh token and its stored value; saved messages become an
			// empty list rather than null.
			RefreshToken = null;
			PersistentSettings.LastMessagesRequestTime = null;
			PersistentSettings.LastMessageId = null;
            PersistentSettings.SavedMessages = new List<Mobiiliviesti>();
            PersistentSettings.RefreshToken = null;
            PersistentSettings.Taho = null;

			IWebViewHandler webViewHandler = DependencyService.Get<IWebViewHandler>();
			// DependencyService.Get returns null when a platform registers no handler, and the
			// call is then skipped.
			webViewHandler?.ClearWebView();
		}


		public async Task ReloadUserData()
		{
			// Reads UserData.TahoId directly, so a user must be loaded. Forbidden keeps the
			// session; any other failure logs the user out.
			ApiResult<Taho> apiResult = await new TahoWebRepository(webApiUrl, AuthenticationToken).Get(UserData.TahoId);
			if(apiResult.StatusOk)
			{
				UserData = apiResult.Result;
				SaveUserToLocalStorage(apiResult.Result);
			}
			else if(apiResult.StatusCode != ApiResultStatusCode.Forbidden)
			{
				await InvalidateAuthentication();
			}
		}

		#endregion


		/// <summary>
		/// Retrieve current user data from API using provided authentication token and member ID.
		/// </summary>
		/// <param name="TahoId">Member identity number.</param>
		/// <param name="authToken">Provided authentication token.</param>
		/// <returns>Returns user data retrieved from API.</returns>
		public async Task<Taho> CheckIfLoginCredentialsAreStillValid(int TahoId, string authToken)
        {
			ApiResult<Taho> result = await new LoginManager(webApiUrl).OnkoKirjautuminenVoimassa(TahoId, authToken);
			
			if (result.StatusOk == true)
			{
				return result.Result;
			}

			// Same policy as ReloadUserData: Forbidden leaves the session in place, other failures
			// invalidate it, and the failed result's payload is returned either way.
			if(result.StatusCode != ApiResultStatusCode.Forbidden)
			{
				await InvalidateAuthentication();
			}
			
			return result.Result;
		}

		public async Task<bool> RegisterUser(string jasennumero, string email, string puhelin, string postinumero)
        {
			return await new LoginManager(webApiUrl).RegisterUser(jasennumero, email, puhelin, postinumero);
        }

		public async Task<bool> IsExistingUser(string jasennumero, string email, string puhelin, string hetunLoppu)
        {
			return await new LoginManager(webApiUrl).OnkoKayttajaRekisterissa(jasennumero, email, puhelin, hetunLoppu);
        }

        private Taho LoadUserFromLocalStorage()
        {
			return PersistentSettings.Taho;
        }


		private async void ClearAuthentication()
        {
			await InvalidateAuthentication();
        }


		public void SaveUserToLocalStorage(Taho taho)
        {
			PersistentSettings.Taho = taho;
        }


		/// <summary>
		/// Creates new deep copy from given source and replaces current user data with it,
		/// so the source doesn't require the cloning.
		/// </summary>
		public void ReplaceUserDataByCloning(Taho source)
        {
			UserData = SystemExtension.Clone(source);
        }
	}
}
