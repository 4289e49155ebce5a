using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using AndroidDevice;
using QuranLife.Data;
using Xunit;

namespace QuranLife.Tests
{
    /// <summary>Runs the phone stand-in as its own process, as the README's start command does, on a data folder.</summary>
    static class Device
    {
        public static string Run(string dataFolder, string script, params string[] args) => RunWithLinksApi(dataFolder, script, null, args);

        /// <summary>As Run, with the links API setting given (else the device starts its own links API).</summary>
        public static string RunWithLinksApi(string dataFolder, string script, string shortLinksApi, params string[] args)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                StandardInputEncoding = new UTF8Encoding(false),
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "AndroidDevice.dll"));
            foreach (var arg in args)
                start.ArgumentList.Add(arg);
            start.Environment["XDG_DATA_HOME"] = dataFolder;
            start.Environment.Remove("SHORT_LINKS_API");
            if (shortLinksApi != null)
                start.Environment["SHORT_LINKS_API"] = shortLinksApi;
            using (var process = Process.Start(start))
            {
                process.StandardInput.Write(script.Replace("\r", "") + "\nquit\n");
                process.StandardInput.Close();
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000), "the device did not stop");
                return output + error.Result;
            }
        }

        /// <summary>The app's database in a data folder that the device has used.</summary>
        public static AppDatabase Database(string dataFolder) => new AppDatabase(Path.Combine(dataFolder, "QuranLifeAppNewDB.db3"));

        /// <summary>
        /// The device's output cut at each command: step 0 is the start, step i the i-th command of the script; Shown
        /// holds the lines shown outside the page, Page the screen.
        /// </summary>
        public static List<(string Shown, string Page)> Steps(string output)
        {
            return ("\n" + output).Split("\n> ").Select(step =>
            {
                int page = step.IndexOf("\npage ");
                return page < 0 ? (step, "") : (step.Substring(0, page), step.Substring(page + 1));
            }).ToList();
        }
    }

    /// <summary>One phone inside the test process, started through MainActivity once, for the tests that reach into it.</summary>
    public sealed class PhoneFixture : IDisposable
    {
        readonly List<string> lines = new List<string>();

        public PhoneFixture()
        {
            Phone = new Phone("unknown", "0123456789abcdef");
            Phone.Shown += line => { lock (lines) lines.Add(line); };
            Phone.Start();
        }

        public Phone Phone { get; }

        /// <summary>What the phone showed outside the page since the last call.</summary>
        public List<string> TakeLines()
        {
            lock (lines)
            {
                var copy = lines.ToList();
                lines.Clear();
                return copy;
            }
        }

        /// <summary>Back to the main page, as the back key does.</summary>
        public void Home()
        {
            for (int i = 0; i < 5 && !Phone.Run("screen").StartsWith("page QuranLife.MainPage"); i++)
                Phone.Run("back");
        }

        public void Dispose() => Phone.Stop();
    }

    [CollectionDefinition("phone")]
    public class PhoneCollection : ICollectionFixture<PhoneFixture>
    {
    }
}
