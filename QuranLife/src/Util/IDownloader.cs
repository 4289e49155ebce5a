/*
 * Downloads a file into a named folder and resolves its local path. It can check whether the file
 * exists, and it reports completion through OnFileDownloaded, since DownloadFile returns nothing.
 */
using System;

namespace QuranLife.Util
{
   public interface IDownloader
    {
        void DownloadFile(string url, string folder, string fileName);
        string GetFilePath(string FileName, string Folder);
        bool FileExist(string fileName, string folder);
        string DownloadPath(string Folder);
        event EventHandler<DownloadEventArgs> OnFileDownloaded;
    }
}
