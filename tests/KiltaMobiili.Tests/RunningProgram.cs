using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace KiltaMobiili.Tests
{
    /// <summary>
    /// The program started as stubs/run.sh starts it, from the built dlls: the member service and the
    /// phone (AndroidHost, given the launch extras) as child processes, with a fresh XDG_DATA_HOME.
    /// Commands go to the phone's standard input; each answer is the page it prints next.
    /// </summary>
    public sealed class RunningProgram : IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);
        private readonly string dataHome = Path.Combine(Path.GetTempPath(), "kilta-run-" + Guid.NewGuid().ToString("N"));
        private readonly int port;
        private readonly string url;
        private Process service;
        private Process phone;
        private BlockingCollection<string> screen;
        private readonly List<string> serviceOutput = new List<string>();
        private readonly string rssUrl;

        public RunningProgram(params string[] extras) : this(null, extras) { }

        /// <summary>Starts with the phone reading the news feed from rssUrl (e.g. a closed port) instead of the service.</summary>
        public RunningProgram(string rssUrl, string[] extras)
        {
            this.rssUrl = rssUrl;
            port = FreePort();
            url = "http://127.0.0.1:" + port;

            try
            {
                StartService();
                StartPhone("C.UTF-8", extras);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>Quits the phone and starts it again on the same device data and service, in the language (LC_ALL) given.</summary>
        public void Restart(string locale = "C.UTF-8", params string[] extras)
        {
            Quit();
            phone.Dispose();
            StartPhone(locale, extras);
        }

        /// <summary>Stops the member service and starts it again on the same address: its data as at start, no sessions.</summary>
        public void RestartService()
        {
            service.Kill(true);
            service.WaitForExit();
            service.Dispose();
            StartService();
        }

        private void StartService()
        {
            service = Start("MembersApi", new[] { "--urls", url }, psi => psi.Environment["Logging__LogLevel__Microsoft.AspNetCore.Hosting.Diagnostics"] = "Information");
            service.OutputDataReceived += (s, e) => { lock (serviceOutput) if (e.Data != null) serviceOutput.Add(e.Data); };
            service.BeginOutputReadLine();
            WaitUntil(() => Answers(port), "the member service to answer");
        }

        /// <summary>How many requests the service has had to the path, over all its runs.</summary>
        public int Calls(string path)
        {
            lock (serviceOutput)
                return serviceOutput.Count(l => l.Contains("Request starting") && l.Contains(url + path + " "));
        }

        private void StartPhone(string locale, string[] extras)
        {
            var lines = screen = new BlockingCollection<string>();
            phone = Start("AndroidHost", extras, psi =>
            {
                psi.Environment["IXROVEL_WEBAPI_URL"] = url + "/api/";
                psi.Environment["IXROVEL_RSS_URL"] = rssUrl ?? url + "/rss";
                psi.Environment["XDG_DATA_HOME"] = dataHome;
                psi.Environment["LC_ALL"] = locale;
            });
            phone.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data); else lines.CompleteAdding(); };
            phone.BeginOutputReadLine();
            Page = NextPage();
        }

        /// <summary>The page the phone printed last.</summary>
        public string Page { get; private set; }

        /// <summary>Sends one command; returns the page printed after it, or the phone's "? ..." reply.</summary>
        public string Send(string command)
        {
            phone.StandardInput.WriteLine(command);
            return Page = NextPage();
        }

        /// <summary>The sign-in code that the service "sent" by SMS to the number.</summary>
        public string WaitForSms(string number)
        {
            string code = null;
            WaitUntil(() =>
            {
                lock (serviceOutput)
                    code = serviceOutput.Select(l => Regex.Match(l, "SMS to " + Regex.Escape(number) + ": (\\S+)")).LastOrDefault(m => m.Success)?.Groups[1].Value;
                return code != null;
            }, "an SMS to " + number);
            return code;
        }

        /// <summary>Orders a code for the member on the login page; returns the code that the service sent.</summary>
        public string OrderCode(string sukunimi, string matkapuhelin)
        {
            Send("type 2 " + sukunimi);
            Send("type 3 " + matkapuhelin);
            Send("tap 4");
            return WaitForSms(matkapuhelin);
        }

        /// <summary>Signs in on the login page with a code ordered for the member; returns this program on the front page.</summary>
        public RunningProgram SignIn(string sukunimi, string matkapuhelin)
        {
            Send("type 1 " + OrderCode(sukunimi, matkapuhelin));
            Xunit.Assert.Contains("(EtusivuIxrovel) ===", Send("tap 2"));
            return this;
        }

        /// <summary>The command that taps the first numbered view whose text starts with the given text.</summary>
        public static string Tap(string page, string text) =>
            "tap " + Regex.Match(page, @"\[(\d+)\] tap: " + Regex.Escape(text)).Groups[1].Value;

        /// <summary>Sends quit and returns the phone's exit code.</summary>
        public int Quit()
        {
            phone.StandardInput.WriteLine("quit");
            if (!phone.WaitForExit((int)Timeout.TotalMilliseconds))
                throw new TimeoutException("the phone did not quit");
            return phone.ExitCode;
        }

        public void Dispose()
        {
            foreach (var process in new[] { phone, service })
            {
                if (process != null && !process.HasExited)
                    process.Kill(true);
                process?.Dispose();
            }
            if (Directory.Exists(dataHome))
                Directory.Delete(dataHome, true);
        }

        // A page ends with an empty line; a command's echo ("> ...") is skipped and "? ..." is a reply.
        private string NextPage()
        {
            var page = new StringBuilder();
            while (screen.TryTake(out string line, Timeout))
            {
                if (line.StartsWith("> ") && page.Length == 0)
                    continue;
                if (line.StartsWith("? ") && page.Length == 0)
                    return line;
                if (line.Length == 0 && page.Length > 0)
                    return page.ToString();
                page.AppendLine(line);
            }
            if (screen.IsCompleted)
                return page.ToString();
            throw new TimeoutException("no page from the phone; so far:\n" + page);
        }

        private Process Start(string project, string[] args, Action<ProcessStartInfo> setup)
        {
            var psi = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false, StandardOutputEncoding = Encoding.UTF8 };
            psi.ArgumentList.Add(Built(project));
            foreach (string arg in args)
                psi.ArgumentList.Add(arg);
            setup(psi);
            return Process.Start(psi);
        }

        // The project's dll under stubs/, built in the same configuration as this test's own build.
        private static string Built(string project)
        {
            var output = new DirectoryInfo(AppContext.BaseDirectory);
            var repo = output;
            while (!File.Exists(Path.Combine(repo.FullName, "KiltaMobiili.sln")))
                repo = repo.Parent;
            return Path.Combine(repo.FullName, "stubs", project, "bin", output.Parent.Name, output.Name, project + ".dll");
        }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Answers(int port)
        {
            try
            {
                using var client = new TcpClient();
                client.Connect(IPAddress.Loopback, port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private void WaitUntil(Func<bool> condition, string what)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > Timeout || service.HasExited)
                    throw new TimeoutException("waited for " + what);
                Thread.Sleep(100);
            }
        }
    }
}
