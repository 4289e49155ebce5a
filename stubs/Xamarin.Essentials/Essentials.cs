// Stand-in for Xamarin.Essentials' Android platform part (the served package only throws here): Platform.Init
// remembers the activity, DeviceDisplay.KeepScreenOn is its window's keep-screen-on flag, and Share opens
// Android's share chooser with the text.
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            // Only the activity passed here is remembered, and the bundle is ignored, so
            // CurrentActivity stays on that first activity; the library also follows later
            // activities through lifecycle callbacks.
            CurrentActivity = activity;
        }
    }

    public static class DeviceDisplay
    {
        public static bool KeepScreenOn
        {
            get => (Platform.CurrentActivity.Window.Attributes.Flags & WindowManagerFlags.KeepScreenOn) != 0;
            set
            {
                if (value)
                    Platform.CurrentActivity.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
                else
                    Platform.CurrentActivity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Uri { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            string text = string.Join(" ", new[] { request.Text, request.Uri }.Where(t => !string.IsNullOrEmpty(t)));
            var intent = new Intent(Intent.ActionSend).SetType("text/plain").PutExtra(Intent.ExtraText, text);
            Platform.CurrentActivity.StartActivity(Intent.CreateChooser(intent, request.Title));
            return Task.CompletedTask;
        }
    }
}
