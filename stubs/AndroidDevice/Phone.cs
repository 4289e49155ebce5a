// Stand-in for a phone running one app. It starts the activity that the app marks as its launcher, as Android
// does, on its own main thread; after each command it runs the main looper until idle, lays the window out at
// the phone's size and describes the current page. What the phone shows outside the page arrives through Shown.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Activity = Android.App.Activity;
using NativeView = Android.Views.View;

namespace AndroidDevice
{
    public sealed partial class Phone
    {
        public const int ScreenWidth = 400;
        public const int ScreenHeight = 800;

        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        readonly string serial;
        string androidId;
        Thread mainThread;
        Activity activity;

        public Phone(string serial = null, string androidId = null)
        {
            this.serial = serial;
            this.androidId = androidId;
        }

        /// <summary>Each line the phone shows outside the app's page, as it happens.</summary>
        public event Action<string> Shown;

        /// <summary>True once the app has closed (its activity finished).</summary>
        public bool Closed => activity?.IsFinishing ?? false;

        public FormsAppCompatActivity Activity => activity as FormsAppCompatActivity;

        /// <summary>Boots the phone and starts the app; returns the first screen.</summary>
        public string Start()
        {
            SystemUi.Shown += line => Shown?.Invoke(line);
            mainThread = new Thread(() =>
            {
                foreach (var action in work.GetConsumingEnumerable())
                    action();
            }) { Name = "main", IsBackground = true };
            mainThread.Start();
            return OnMainThread(() =>
            {
                Looper.MainLooper.Prepare();
                Build.Serial = serial ?? "unknown";
                Android.Content.ContentResolver.Default.SecureSettings[Android.Provider.Settings.Secure.AndroidId] = androidId ?? StoredAndroidId();
                activity = (Activity)Activator.CreateInstance(FindLauncher());
                activity.PerformCreate(null);
                return Settle();
            });
        }

        /// <summary>
        /// Runs the commands on the main thread one after another, as fast as a finger would give them, then lets
        /// the app settle and returns the screen.
        /// </summary>
        public string Run(params string[] commands)
        {
            return OnMainThread(() =>
            {
                foreach (var command in commands)
                {
                    try
                    {
                        Execute(command);
                    }
                    catch (CommandException e)
                    {
                        Shown?.Invoke(e.Message);
                    }
                }
                return Settle();
            });
        }

        /// <summary>Runs code on the phone's main thread and waits for it.</summary>
        public T OnMainThread<T>(Func<T> func)
        {
            var done = new TaskCompletionSource<T>();
            work.Add(() => done.SetResult(func()));
            return done.Task.Result;
        }

        public void Stop() => work.CompleteAdding();

        string Settle()
        {
            Looper.MainLooper.RunUntilIdle();
            activity.Window.DecorView.Layout(0, 0, ScreenWidth, ScreenHeight);
            Looper.MainLooper.RunUntilIdle();
            return Screen();
        }

        /// <summary>
        /// The app's launcher activity: the class that [Activity(MainLauncher = true)] marks in an installed Android
        /// assembly (one beside the phone that references Mono.Android).
        /// </summary>
        static Type FindLauncher()
        {
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (Exception e) when (e is BadImageFormatException || e is FileNotFoundException || e is FileLoadException)
                {
                    continue;
                }
                if (!assembly.GetReferencedAssemblies().Any(r => r.Name == "Mono.Android"))
                    continue;
                foreach (var type in assembly.GetTypes())
                {
                    var attribute = type.GetCustomAttribute<ActivityAttribute>();
                    if (attribute != null && attribute.MainLauncher)
                        return type;
                }
            }
            throw new InvalidOperationException("No installed app has a launcher activity");
        }

        /// <summary>The device's ANDROID_ID: made once, then kept with the device's data.</summary>
        static string StoredAndroidId()
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "android-device", "android_id");
            if (File.Exists(file))
                return File.ReadAllText(file).Trim();
            string id = Guid.NewGuid().ToString("N").Substring(0, 16);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, id);
            return id;
        }

        Page CurrentPage => Activity?.CurrentPage;
    }
}
