// Stands in for Xamarin.Essentials' Platform and FileSystem: where this machine keeps the app's data,
// and the one place through which the app hands the phone something to show (a page to open, a text
// to share, a file to view). The phone stand-in sets Output to collect these lines for its screen.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Action<string> Output { get; set; } = Console.WriteLine;
    }

    public static class FileSystem
    {
        // $XDG_DATA_HOME/ixrovel, by default ~/.local/share/ixrovel
        public static string AppDataDirectory
        {
            get
            {
                var root = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share");
                return Path.Combine(root, "ixrovel");
            }
        }
    }
}
