// Stand-in for Firebase Crashlytics' Android binding: recorded exceptions wait as unsent reports until
// SendUnsentReports sends them; sending shows each report as a line on the phone (there is no crash server).
using System.Collections.Generic;

namespace Firebase.Crashlytics
{
    public class FirebaseCrashlytics : Java.Lang.Object
    {
        readonly List<Java.Lang.Throwable> unsent = new List<Java.Lang.Throwable>();

        public static FirebaseCrashlytics Instance { get; } = new FirebaseCrashlytics();

        public void RecordException(Java.Lang.Throwable throwable)
        {
            lock (unsent)
                unsent.Add(throwable);
        }

        public void SendUnsentReports()
        {
            lock (unsent)
            {
                foreach (var report in unsent)
                    Android.App.SystemUi.Show("crash report sent: " + report);
                unsent.Clear();
            }
        }
    }
}
