// Stands in for Android.Content, Android.OS, Android.Net, Android.Provider, Android.Runtime and the
// package data of Xamarin.Android: contexts, intents, bundles, the package manager (which reads the
// app's AndroidManifest.xml from the app directory, as Android reads the installed package's manifest),
// the screen metrics and the network state of this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    public class Context
    {
        public const string ConnectivityService = "connectivity";
        public const string NotificationService = "notification";

        public virtual Context ApplicationContext => this;
        public string PackageName => PackageManager.Manifest.Attribute("package")?.Value;
        public PackageManager PackageManager { get; } = new PackageManager();
        public Resources Resources { get; } = new Resources();
        public AssetManager Assets { get; } = new AssetManager();

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public void StartActivity(Intent intent) => Phone.Screen.StartActivity(intent);

        public object GetSystemService(string name) => name switch
        {
            ConnectivityService => new Android.Net.ConnectivityManager(),
            NotificationService => new Android.App.NotificationManager(),
            _ => null
        };
    }

    public class Intent
    {
        public const string ActionInsert = "android.intent.action.INSERT";
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(string action) => Action = action;

        public Intent(Context packageContext, Type type) => Component = type;

        public string Action { get; }
        public Type Component { get; }
        public string Type { get; private set; }
        public Bundle Extras { get; private set; }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            (Extras ??= new Bundle()).PutString(name, value);
            return this;
        }

        public string GetStringExtra(string name) => Extras?.GetString(name);

        public override string ToString() => $"{Action} {Type}" +
            (Extras == null ? "" : " (" + string.Join(", ", Extras.KeySet().Select(k => k + "=" + Extras.GetString(k))) + ")");
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public class PackageInfo
    {
        public string VersionName { get; internal set; }
    }

    public class PackageManager
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        internal static XElement Manifest { get; } = XElement.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml"));

        internal static bool Declares(string permission) =>
            Manifest.Elements("uses-permission").Any(e => (string)e.Attribute(AndroidNs + "name") == permission);

        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            // Android throws PackageManager.NameNotFoundException for an unknown package name;
            // this stub throws InvalidOperationException with that name in its message, and it
            // ignores flags.
            if (packageName != (string)Manifest.Attribute("package"))
                throw new InvalidOperationException("NameNotFoundException: " + packageName);
            return new PackageInfo { VersionName = (string)Manifest.Attribute(AndroidNs + "versionName") };
        }
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }

    // The app's assets: the Assets folder of the app directory.
    public class AssetManager
    {
        internal string Open(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Assets", path);
            return File.Exists(file) ? file : throw new FileNotFoundException("Asset not found: " + path);
        }
    }
}

namespace Android.Util
{
    // A 1080 x 1920 phone screen at density 3 (360 x 640 density-independent units).
    public class DisplayMetrics
    {
        public int WidthPixels => 1080;
        public int HeightPixels => 1920;
        public float Density => 3f;
    }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void PutString(string key, string value) => values[key] = value;

        public ICollection<string> KeySet() => values.Keys;

        public string GetString(string key) => values.TryGetValue(key, out var value) ? value : null;

        public string GetString(string key, string defaultValue) => GetString(key) ?? defaultValue;
    }
}

namespace Android.Net
{
    public class NetworkInfo
    {
        /// <summary>
        /// Android's NetworkInfo.IsConnected can be false, for example while a network is still
        /// connecting; in this stub it is always true, so only a null ActiveNetworkInfo signals no
        /// network.
        /// </summary>
        public bool IsConnected => true;
    }

    // The phone's network is this machine's: connected while any interface of it is up.
    public class ConnectivityManager
    {
        /// <summary>
        /// Any loopback interface counts whatever its status, so a machine whose only interface is
        /// loopback still gets a network here, while Android gives null ActiveNetworkInfo without a
        /// real connection; each call also scans the interfaces anew.
        /// </summary>
        public NetworkInfo ActiveNetworkInfo =>
            NetworkInterface.GetAllNetworkInterfaces().Any(i => i.OperationalStatus == OperationalStatus.Up ||
                i.NetworkInterfaceType == NetworkInterfaceType.Loopback) ? new NetworkInfo() : null;
    }
}

namespace Android.Provider
{
    public static class ContactsContract
    {
        public static class Contacts
        {
            public const string ContentType = "vnd.android.cursor.dir/contact";
        }

        public static class Intents
        {
            public static class Insert
            {
                public const string Name = "name";
                public const string Phone = "phone";
                public const string Email = "email";
            }
        }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteContacts = "android.permission.WRITE_CONTACTS";
        }
    }

    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Content = 16908290;
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        // The app's resource ids are final as generated; no library resources are renumbered here.
        public static void UpdateIdValues() { }
    }
}
