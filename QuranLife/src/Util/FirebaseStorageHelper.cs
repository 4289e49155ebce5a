/*
 * Looks up a download URL for a named file in the Readers folder of Firebase Storage. Errors reach
 * the awaiting caller uncaught.
 */
using System;
using Xamarin.Essentials;
using Firebase.Storage;
using System.Threading.Tasks;

namespace QuranLife.Util
{
    public class FirebaseStorageHelper
    {
        FirebaseStorage firebaseStorage = new FirebaseStorage("app-storage.example");

        public async Task<String> GetFile(String fileName)
        {
            return await firebaseStorage.Child("Readers").Child(fileName).GetDownloadUrlAsync();
        }
    }
}
