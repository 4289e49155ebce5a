// Stand-in for the part of Android that is not the app: what the phone shows outside the app's own window
// (log lines, orientation, the keep-screen-on flag, popups, the share chooser, closing the app). The device
// stand-in subscribes to Shown and prints each line.
using System;

namespace Android.App
{
    public static class SystemUi
    {
        public static event Action<string> Shown;

        public static void Show(string line) => Shown?.Invoke(line);
    }
}
