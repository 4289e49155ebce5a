// Stand-in for the FirebaseStorage.net client: a bucket is a folder under LocalApplicationData, and a download URL
// is the file URL of a stored object; an object that is not stored fails as the service would.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Firebase.Storage
{
    public class FirebaseStorageException : Exception
    {
        public FirebaseStorageException(string message) : base(message)
        {
        }
    }

    public class FirebaseStorage
    {
        public FirebaseStorage(string bucket)
        {
            Bucket = bucket;
        }

        public string Bucket { get; }

        public FirebaseStorageReference Child(string childRoot) => new FirebaseStorageReference(this, childRoot);
    }

    public class FirebaseStorageReference
    {
        readonly FirebaseStorage storage;
        readonly string path;

        internal FirebaseStorageReference(FirebaseStorage storage, string path)
        {
            this.storage = storage;
            this.path = path;
        }

        public FirebaseStorageReference Child(string name) => new FirebaseStorageReference(storage, path + "/" + name);

        public Task<string> GetDownloadUrlAsync()
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "firebase-storage", storage.Bucket, path.Replace('/', Path.DirectorySeparatorChar));
            if (!File.Exists(file))
                throw new FirebaseStorageException("Object not found: " + path);
            return Task.FromResult(new Uri(file).AbsoluteUri);
        }
    }
}
