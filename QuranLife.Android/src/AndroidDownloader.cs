/*
 * Provides the Android IDownloader used through the Xamarin.Forms DependencyService, storing files
 * in a named folder inside the app's LocalApplicationData directory. GetFilePath, DownloadPath and
 * FileExist resolve the same folder and file layout that DownloadFile writes to. DownloadFile
 * starts an asynchronous WebClient transfer and returns at once. Callers learn the outcome only
 * through the OnFileDownloaded event, raised with false on failure and true on success.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using Android.Content;
using Android.Widget;
using QuranLife.Util;

[assembly: Xamarin.Forms.Dependency(typeof(QuranLife.Android.AndroidDownloader))]

namespace QuranLife.Android
{
    internal class AndroidDownloader : IDownloader
    {
        public event EventHandler<DownloadEventArgs> OnFileDownloaded;
        
        public string GetFilePath(string FileName, string Folder)
        {
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Folder),FileName);
        }

        public string DownloadPath(string Folder)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),Folder);
        }

        public bool FileExist(string fileName,string folder)
        {
            return File.Exists(GetFilePath(fileName,folder));  
        }

        public void DownloadFile(string url, string folder,string fileName)
        {
            
                var fileDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),folder);
                // CreateDirectory does nothing when the folder already exists, so repeated
                // downloads into one folder need no check first.
                Directory.CreateDirectory(fileDirectory);
                try
                {
                    // Only failures while starting the transfer, such as a malformed url, are
                    // caught here; errors during the transfer itself arrive later through
                    // Completed.
                    WebClient webClient = new WebClient();
                    webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                    var path =  Path.Combine(fileDirectory,fileName);
                    webClient.DownloadFileAsync(new Uri(url),path);
                }
                catch
                {
                    if (OnFileDownloaded != null)
                    {
                        OnFileDownloaded(this, new DownloadEventArgs(false));
                    }
                }

           

            }

        private void Completed(object sender, AsyncCompletedEventArgs e)
        { 
            // The return inside the subscriber check keeps a failed download from also raising the
            // success event.
            if (e.Error !=null)  
            {
                if (OnFileDownloaded  != null)
                {
                    OnFileDownloaded(this, new DownloadEventArgs(false));
                    return;
                }
            }
            if (OnFileDownloaded != null)
            {
                OnFileDownloaded(this, new DownloadEventArgs(  true));
            }
        }
    }
}
