// Stands in for the maker's mobile utility library (KT.Utils.Mobile): FileUtility and ResourceFile,
// which save a file under the app's data folder and hand it to the phone to view
// (a line "file: <path>" through Xamarin.Essentials.Platform.Output).
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace KT.Utils.Mobile
{
    public class ResourceFile
    {
        public byte[] Data { get; set; }
        public string Filename { get; set; }
    }

    public static class FileUtility
    {
        static readonly HttpClient client = new HttpClient();
        static CancellationTokenSource download;

        // false when the phone has no app for the file: one without an extension has no type to open it by
        public static bool ViewFile(ResourceFile file) => View("", file.Filename, file.Data);

        public static string GetFileExtension(string fileName) => Path.GetExtension(fileName ?? "").TrimStart('.').ToLowerInvariant();

        public static void LaunchStore(string fileExtension) => Launcher.OpenAsync(new Uri("market://search?q=" + Uri.EscapeDataString(fileExtension)));

        public static async Task DownloadAndView(string url, string folder, string fileName)
        {
            var cancel = download = new CancellationTokenSource();
            try
            {
                using (var response = await client.GetAsync(url, cancel.Token))
                {
                    response.EnsureSuccessStatusCode();
                    View(folder, fileName, await response.Content.ReadAsByteArrayAsync());
                }
            }
            catch (OperationCanceledException) when (cancel.IsCancellationRequested)
            {
            }
        }

        public static void CancelDownload() => download?.Cancel();

        static bool View(string folder, string fileName, byte[] data)
        {
            if (GetFileExtension(fileName) == "")
                return false;
            var dir = Path.Combine(FileSystem.AppDataDirectory, folder);
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, Path.GetFileName(fileName));
            File.WriteAllBytes(path, data);
            Platform.Output("file: " + path);
            return true;
        }
    }
}
