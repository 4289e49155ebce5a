// Stand-in for Android.App and Android.Content: an activity with its create lifecycle, its window and requested
// orientation, the application context, intents and the content resolver.
using System;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.Content
{
    [Android.Runtime.Register("android/content/Context", DoNotGenerateAcw = true)]
    public class Context : Java.Lang.Object
    {
        public Context()
        {
        }

        public Context(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual ContentResolver ContentResolver => ContentResolver.Default;

        /// <summary>
        /// Starting an activity here only shows a message naming the action or the shared text;
        /// Android resolves the intent and launches the matching activity.
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            if (intent.Action == Intent.ActionChooser && intent.Target != null)
                Android.App.SystemUi.Show("share sheet: " + intent.Target.GetStringExtra(Intent.ExtraText));
            else
                Android.App.SystemUi.Show("activity started: " + intent.Action);
        }
    }

    /// <summary>The secure settings of the device; the device stand-in fills them.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        public static ContentResolver Default { get; } = new ContentResolver();

        public System.Collections.Generic.Dictionary<string, string> SecureSettings { get; } = new System.Collections.Generic.Dictionary<string, string>();
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        readonly System.Collections.Generic.Dictionary<string, string> extras = new System.Collections.Generic.Dictionary<string, string>();

        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; }
        public string Type { get; private set; }
        internal Intent Target { get; private set; }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var value) ? value : null;

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser) { Target = target };
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Sensor = 4
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;
    }

    public static class Application
    {
        public static Android.Content.Context Context { get; internal set; } = new Android.Content.Context();
    }

    [Android.Runtime.Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : Android.Content.Context
    {
        ScreenOrientation requestedOrientation = ScreenOrientation.Unspecified;

        public Activity()
        {
            Window = new Window(this);
        }

        public Window Window { get; }

        public bool IsFinishing { get; private set; }

        public ScreenOrientation RequestedOrientation
        {
            get => requestedOrientation;
            set
            {
                if (value == requestedOrientation)
                    return;
                requestedOrientation = value;
                SystemUi.Show("orientation " + value);
            }
        }

        /// <summary>What Android does to start the activity: the manifest's orientation, then OnCreate.</summary>
        public void PerformCreate(Bundle savedInstanceState)
        {
            // Application.Context becomes this activity, while in Xamarin.Android it is the
            // application's own context, never an activity.
            Application.Context = this;
            var attribute = (ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute));
            if (attribute != null)
                RequestedOrientation = attribute.ScreenOrientation;
            OnCreate(savedInstanceState);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public void SetContentView(View view) => Window.SetContentView(view);

        /// <summary>The phone's back key.</summary>
        public virtual void OnBackPressed() => Finish();

        /// <summary>
        /// Finishing only sets the flag and shows a message; Android also pauses, stops and
        /// destroys the activity.
        /// </summary>
        public void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            SystemUi.Show("activity finished: the app is closed");
        }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public static class Build
    {
        /// <summary>The hardware serial; the device stand-in sets it, Android 8 and later answer "unknown".</summary>
        public static string Serial { get; set; } = "unknown";
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(Android.Content.ContentResolver resolver, string name)
                => resolver.SecureSettings.TryGetValue(name, out var value) ? value : null;
        }
    }
}

namespace Android.Util
{
    public static class Log
    {
        public static int Error(string tag, string msg) => Write("E", tag, msg);
        public static int Info(string tag, string msg) => Write("I", tag, msg);

        static int Write(string level, string tag, string msg)
        {
            Android.App.SystemUi.Show("log " + level + "/" + tag + ": " + msg);
            return msg?.Length ?? 0;
        }
    }

    [Android.Runtime.Register("android/util/AttributeSet", "", "")]
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}
