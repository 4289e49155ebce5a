/*
 * Starts the Xamarin.Forms app as the launcher activity, locked to portrait unless the reading
 * page asks otherwise. OnCreate initialises Forms and Xamarin.Essentials before LoadApplication
 * and hooks global handlers for unhandled and unobserved task exceptions. It also subscribes to
 * ReadPage messages that switch the requested orientation. Crashes that escape are recorded in
 * Firebase Crashlytics and the pending reports are sent at once. A Java exception thrown while
 * loading the App is handled the same way.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Firebase.Crashlytics;
using Firebase.DynamicLinks;
using Java.Lang;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;


namespace QuranLife.Android
{
    /// <summary>
    /// Declaring orientation and screen-size changes as handled keeps Android from recreating the
    /// activity on rotation, so the Forms app is not reloaded when landscape is allowed.
    /// </summary>
    [Activity(Label = "Holy Quran", Icon = "@drawable/icon", MainLauncher = true,
        Theme = "@style/MainTheme", ConfigurationChanges =
        global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]

    public class MainActivity : FormsAppCompatActivity
    {
        private static readonly string TAG = "MainActivity";
        protected override void OnCreate(Bundle bundle)
        {
            // This local TAG hides the static field, so the log lines below use the same tag as
            // AndroidDeviceInfo.log.
            var TAG = "ixmeroQuranLife";
            global::Android.Util.Log.Error(TAG,"We Start main activity here");
            base.OnCreate(bundle);
            Forms.Init(this, bundle);
            Xamarin.Essentials.Platform.Init(this, bundle);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;
            // ScreenOrientation.User lets the user's rotation setting decide, and PreventLandscape
            // restores the portrait lock declared in the attribute.
            MessagingCenter.Subscribe<ReadPage>(this, "AllowLandscape", (sender) =>
            {
                RequestedOrientation = ScreenOrientation.User;
            });
            MessagingCenter.Subscribe<ReadPage>(this, "PreventLandscape", (sender) =>
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            });
            global::Android.Util.Log.Error(TAG, "start Application load");

            // Only Java.Lang.Exception is caught here; other exceptions propagate out of OnCreate.
            try
            {
                LoadApplication(new App());
            }
            catch ( Java.Lang.Exception ex)
            {
                FirebaseCrashlytics.Instance.RecordException(ex);
                FirebaseCrashlytics.Instance.SendUnsentReports();
            }

            global::Android.Util.Log.Error(TAG, "Application Loaded");
            
            
        }

        private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs unobservedTaskExceptionEventArgs)
        {
            // The task exception is folded into the message text, because a Java exception cannot
            // take a managed exception as its cause.
            LogUnhandledException(new Java.Lang.Exception("TaskSchedulerOnUnobservedTaskException: " + unobservedTaskExceptionEventArgs.Exception));
        }

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            // The thrown object's text (type, message and stack) goes into the report; the cause is
            // attached only when it is a Java exception.
            LogUnhandledException(new Java.Lang.Exception("CurrentDomainOnUnhandledException: " + unhandledExceptionEventArgs.ExceptionObject, unhandledExceptionEventArgs.ExceptionObject as Java.Lang.Exception));
        }

        /// <summary>
        /// Shared by both global handlers. RecordException logs the report, and SendUnsentReports
        /// asks Crashlytics to upload queued reports right away instead of waiting for a later
        /// launch.
        /// </summary>
        internal static void LogUnhandledException(Java.Lang.Exception ex)
        {
            try
            {
                FirebaseCrashlytics.Instance.RecordException(ex);
                FirebaseCrashlytics.Instance.SendUnsentReports();
               
            }
            catch
            {
                // just suppress any error logging exceptions
            }
        }

    }


}
