// Stands in for the Microsoft.AppCenter, .Analytics and .Crashes packages: the analytics service keeps
// what it would send (the services started, the user id, events and errors) in memory and sends nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        static readonly List<Type> started = new List<Type>();

        public static string UserId { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            lock (started) started.AddRange(services.Except(started));
        }

        public static void SetUserId(string userId) => UserId = userId;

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
        static readonly List<string> events = new List<string>();

        public static Task SetEnabledAsync(bool enabled)
        {
            Analytics.enabled = enabled;
            return Task.CompletedTask;
        }

        // off until the service has been started, as in App Center
        public static Task<bool> IsEnabledAsync() => Task.FromResult(enabled && AppCenter.IsStarted(typeof(Analytics)));

        public static void TrackEvent(string name)
        {
            if (IsEnabledAsync().Result)
                lock (events) events.Add(name);
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        static readonly List<Exception> errors = new List<Exception>();

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            if (AppCenter.IsStarted(typeof(Crashes)))
                lock (errors) errors.Add(exception);
        }
    }
}
