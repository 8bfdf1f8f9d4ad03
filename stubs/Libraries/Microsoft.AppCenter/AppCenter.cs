// Stands in for the Microsoft.AppCenter, .Analytics and .Crashes packages: it keeps which services were
// started and whether analytics is on, and sends nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        static readonly List<Type> started = new List<Type>();

        public static void Start(string appSecret, params Type[] services)
        {
            lock (started) started.AddRange(services.Except(started));
        }

        public static void SetUserId(string userId) { }

        internal static bool IsStarted(Type service)
        {
            lock (started) return started.Contains(service);
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        static bool enabled = true;

        public static Task SetEnabledAsync(bool enabled)
        {
            Analytics.enabled = enabled;
            return Task.CompletedTask;
        }

        // off until the service has been started, as in App Center
        public static Task<bool> IsEnabledAsync() => Task.FromResult(enabled && AppCenter.IsStarted(typeof(Analytics)));

        public static void TrackEvent(string name) { }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null) { }
    }
}
