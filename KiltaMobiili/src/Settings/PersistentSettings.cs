/*
 * Reads and writes app settings through Xamarin.Essentials Preferences, each under a fixed string
 * key. The class holds no state of its own, so every get and set goes straight to Preferences and
 * values outlive the app process. Plain values are stored directly. The Taho object and the
 * message list are stored as JSON text via Newtonsoft.Json and rebuilt on each read. Several
 * properties turn a missing or sentinel value into null or a default, so a read can return
 * something other than what was last written.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using KiltaMobiili.BLL;
using Xamarin.Essentials;
using KiltaMobiili.Language;

namespace KiltaMobiili.Settings
{
    public static class PersistentSettings
    {
        /// <summary>
        /// Each key string is the name the value is stored under on the device. Renaming one makes
        /// earlier stored values unreachable, and reads then fall back to the default.
        /// </summary>
        const string SettingsKey = "AnalyticsConsentSettings_key";
        const bool SettingsDefault = false;

        const string SettingsAskedKey = "AnalyticsConsentAskedSettings_key";
        const bool SettingsAskedDefault = false;

        // App center specific, different keys and default bool values
        const string SettingsAppCenterAnalyticsAnonKey = "AppCenterAnonAnalyticsConsentSettings_key";
        /// <summary>
        /// Unlike the other consent flags, this one reads as true until some value has been stored
        /// for it.
        /// </summary>
        const bool SettingsAppCenterAnalyticsAnonDefault = true;

        const string SettingsAppCenterAnalyticsLinkedKey = "AppCenterLinkedAnalyticsConsentSettings_key";
        const bool SettingsAppCenterAnalyticsLinkedDefault = false;

        const string SettingsAppCenterAskedKey = "AppCenterAnalyticsConsentAskedSettings_key";
        const bool SettingsAppCenterAskedDefault = false;

        const string DeviceTokenKey = "DeviceTokenSettings_key";
        const string RefreshTokenKey = "RefreshToken_key";
        const string LastMessagesRequestTimeKey = "LastMessagesRequestTime_key";
        const string UniqueInstallationIdKey = "UniqueInstallationId_key";
        const string SelectedLanguageKey = "SelectedLanguageKey_key";
        const string LastMessageIdKey = "LastMessageIdKey_key";
        const string SavedMessagesKey = "SavedMessagesKey_key";
        const string TahoKey = "TahoKey_key";
        const string AuthenticationTokenKey = "AuthenticationTokenKey_key";

        /// <summary>
        /// The first read creates a new Guid string and stores it. Every later read finds the key
        /// and returns that same string, so the id stays fixed across reads and restarts.
        /// </summary>
        public static string InstallationGuid
        {
            get
            {
                if (Preferences.ContainsKey(UniqueInstallationIdKey)) // varmistetaan, ettei asenna tunnusta luoda samalle laitteelle monta kertaa
                {
                    return Preferences.Get(UniqueInstallationIdKey, null);
                }   
                else 
                { 
                    var guid = Guid.NewGuid().ToString();
                    Preferences.Set(UniqueInstallationIdKey, guid);
                    return guid;
                }
                                
            }
        }

        #region Analytics settings

        /// <summary>
        /// Callers get an obsolete warning, but the flag is still read and written under its own
        /// key, separate from the App Center flags.
        /// </summary>
        [Obsolete("Osa vanhaa Google Analytics moduulia")]
        public static bool AnalyticsConsent
        {
            get
            {
                return Preferences.Get(SettingsKey, SettingsDefault);
            }
            set
            {
                Preferences.Set(SettingsKey, value);
            }
        }

        [Obsolete("Osa vanhaa Google Analytics moduulia")]
        public static bool AnalyticsConsentAsked
        {
            get
            {
                return Preferences.Get(SettingsAskedKey, SettingsAskedDefault);
            }
            set
            {
                Preferences.Set(SettingsAskedKey, value);
            }
        }


        //App center options

        //Anonymous analytics ja linked analytics data

        public static bool AppCenterAnalyticsAnonymousConsent
        {
            get
            {
                return Preferences.Get(SettingsAppCenterAnalyticsAnonKey, SettingsAppCenterAnalyticsAnonDefault);
            }
            set
            {
                Preferences.Set(SettingsAppCenterAnalyticsAnonKey, value);
            }
        }

        public static bool AppCenterAnalyticsLinkingConsent
        {
            get
            {
                return Preferences.Get(SettingsAppCenterAnalyticsLinkedKey, SettingsAppCenterAnalyticsLinkedDefault);
            }
            set
            {
                Preferences.Set(SettingsAppCenterAnalyticsLinkedKey, value);
            }
        }


        public static bool AppCenterAnalyticsConsentAsked
        {
            get
            {
                return Preferences.Get(SettingsAppCenterAskedKey, SettingsAppCenterAskedDefault);
            }
            set
            {
                Preferences.Set(SettingsAppCenterAskedKey, value);
            }
        }

        #endregion

        // Push noteja varten
        public static string DeviceToken
        {
            get
            {
                // Returns an empty string while no token has been stored.
                return Preferences.Get(DeviceTokenKey, string.Empty);                
            }
            set
            {
                Preferences.Set(DeviceTokenKey, value);
            }
        }
        
        public static Taho Taho
        {
            get
            {
                // A missing key gives an empty string and returns null. Assigning null stores the
                // JSON text null, which is not empty, and deserializes back to null. Each read
                // builds a new Taho, so changes to the returned object persist only when it is
                // assigned back.
                string jsonString = Preferences.Get(TahoKey, string.Empty);
                if (!string.IsNullOrEmpty(jsonString))
                {
                    return JsonConvert.DeserializeObject<Taho>(jsonString);
                }
                return null;
            }
            set
            {
                Preferences.Set(TahoKey, JsonConvert.SerializeObject(value));
            }
        }

        public static string RefreshToken
        {
            get
            {
                return Preferences.Get(RefreshTokenKey, string.Empty);
            }
            set
            {
                Preferences.Set(RefreshTokenKey, value);
            }
        }

        public static DateTime? LastMessagesRequestTime
        {
            get
            {
                DateTime? time;
                // Only a missing key yields null. The setter stores DateTime.MinValue for null, so
                // after setting null the getter returns DateTime.MinValue, not null.
                if (!Preferences.ContainsKey(LastMessagesRequestTimeKey))
                {
                    return null;
                }
                try
                {
                    time = Preferences.Get(LastMessagesRequestTimeKey, DateTime.MinValue);
                }
                catch (ArgumentException e)
                {
                    // Reached when the DateTime read throws ArgumentException. The value is then
                    // read as a long, minus signs are stripped from its text, and the digits are
                    // parsed as ticks. For a stored -5000 the text becomes 5000 and the result is
                    // new DateTime(5000). For long.MinValue the stripped digits overflow long,
                    // TryParse fails, and the result is DateTime.MinValue.
                    var storedValue = Preferences.Get(LastMessagesRequestTimeKey, 0L);

                    long ticks;
                    bool convert = long.TryParse(storedValue.ToString().Replace("-", string.Empty), out ticks);
                    time = convert ? new DateTime(ticks) : DateTime.MinValue;
                }
                return time;
            }
            set
            {
                Preferences.Set(LastMessagesRequestTimeKey, value ?? DateTime.MinValue);
            }
        }

        public static string SelectedLanguage
        {
            get
            {
                // Defaults to the code of Kieli.Undefined when nothing is stored. A new Kieli is
                // built just to read its Value.
                return Preferences.Get(SelectedLanguageKey, Kieli.Undefined.Value);
            }
            set
            {
                Preferences.Set(SelectedLanguageKey, value);
            }
        }

        public static int? LastMessageId
        {
            get
            {
                // -1 is the marker for no id: a missing key and a stored -1 both read as null.
                // Setting the property to -1 therefore also reads back as null.
                int messageId = Preferences.Get(LastMessageIdKey, -1);

                return messageId == -1 ? (int?)null : messageId;
            }
            set
            {
                if (value == null)
                {
                    Preferences.Set(LastMessageIdKey, -1);
                }
                else
                {
                    Preferences.Set(LastMessageIdKey, (int)value);
                }
            }
        }

        public static List<Mobiiliviesti> SavedMessages
        {
            get
            {
                // Each read deserializes a new list, so adding to or editing the returned list has
                // no effect until the whole list is assigned back. A missing key gives an empty
                // list. Assigning null stores the text null, and later reads then return null.
                string jsonString = Preferences.Get(SavedMessagesKey, string.Empty);
                if (!String.IsNullOrEmpty(jsonString))
                {
                    return JsonConvert.DeserializeObject<List<Mobiiliviesti>>(jsonString);
                }
                return new List<Mobiiliviesti>();
            }
            set
            {
                Preferences.Set(SavedMessagesKey, JsonConvert.SerializeObject(value));
            }
        }
    }
}
