/*
 * Event data with one flag, set by the constructor, that reports whether a downloaded file was
 * saved.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using QuranLife.Model;

namespace QuranLife.Util
{
    public class DownloadEventArgs : EventArgs
    {
        // Flag: Has this file been saved?
        public bool FileSaved;

        public DownloadEventArgs(bool fileSaved)
        {
            FileSaved = fileSaved;
        }
    }
}
