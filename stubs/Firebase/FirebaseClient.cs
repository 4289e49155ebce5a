// Stand-in for the FirebaseDatabase.net client: the realtime database is a JSON tree kept in-process and in a
// JSON file under LocalApplicationData, so a restart sees what was written. Post stores under a generated key,
// Put replaces a node, Once lists a node's children by key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Firebase.Database.Query;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.Database
{
    public class FirebaseOptions
    {
        public Func<Task<string>> AuthTokenAsyncFactory { get; set; }
    }

    public class FirebaseObject<T>
    {
        public FirebaseObject(string key, T obj)
        {
            Key = key;
            Object = obj;
        }

        public string Key { get; }
        public T Object { get; }
    }

    public class FirebaseClient
    {
        static readonly object fileLock = new object();
        static long lastKeyTicks;

        public FirebaseClient(string baseUrl, FirebaseOptions options = null)
        {
            BaseUrl = baseUrl;
            Options = options ?? new FirebaseOptions();
        }

        public string BaseUrl { get; }
        public FirebaseOptions Options { get; }

        public ChildQuery Child(string resourceName) => new ChildQuery(this, new[] { resourceName });

        /// <summary>The file that holds this database: one per database host.</summary>
        string DataFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "firebase-database-" + new Uri(BaseUrl).Host + ".json");

        internal async Task<T> Run<T>(Func<JObject, T> action)
        {
            // The token is fetched but never used here. The real client sends it as the auth query
            // parameter with each request.
            if (Options.AuthTokenAsyncFactory != null)
                await Options.AuthTokenAsyncFactory();
            lock (fileLock)
            {
                var root = File.Exists(DataFile) ? JObject.Parse(File.ReadAllText(DataFile)) : new JObject();
                string before = root.ToString(Formatting.None);
                T result = action(root);
                if (root.ToString(Formatting.None) != before)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(DataFile));
                    File.WriteAllText(DataFile, root.ToString(Formatting.Indented));
                }
                return result;
            }
        }

        /// <summary>A push key: time-ordered, so children listed by key come in the order they were posted.</summary>
        internal static string NewKey()
        {
            long ticks = DateTime.UtcNow.Ticks;
            while (true)
            {
                long last = Interlocked.Read(ref lastKeyTicks);
                long next = Math.Max(ticks, last + 1);
                if (Interlocked.CompareExchange(ref lastKeyTicks, next, last) == last)
                    return "-" + next.ToString("x16") + Guid.NewGuid().ToString("N").Substring(0, 4);
            }
        }
    }
}

namespace Firebase.Database.Query
{
    public class ChildQuery
    {
        readonly FirebaseClient client;
        readonly string[] path;

        internal ChildQuery(FirebaseClient client, string[] path)
        {
            this.client = client;
            this.path = path;
        }

        public ChildQuery Child(string resourceName) => new ChildQuery(client, path.Concat(new[] { resourceName }).ToArray());

        public Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>()
        {
            return client.Run<IReadOnlyCollection<FirebaseObject<T>>>(root =>
            {
                var node = Find(root, false) as JObject;
                if (node == null)
                    return new List<FirebaseObject<T>>();
                return node.Properties().OrderBy(p => p.Name, StringComparer.Ordinal)
                    .Select(p => new FirebaseObject<T>(p.Name, p.Value.ToObject<T>())).ToList();
            });
        }

        public Task<FirebaseObject<T>> PostAsync<T>(T obj)
        {
            var value = JToken.FromObject(obj);
            return client.Run(root =>
            {
                string key = FirebaseClient.NewKey();
                ((JObject)Find(root, true))[key] = value;
                return new FirebaseObject<T>(key, obj);
            });
        }

        public Task PutAsync<T>(T obj)
        {
            var value = JToken.FromObject(obj);
            return client.Run(root =>
            {
                var parent = (JObject)new ChildQuery(client, path.Take(path.Length - 1).ToArray()).Find(root, true);
                parent[path[path.Length - 1]] = value;
                return true;
            });
        }

        JToken Find(JObject root, bool create)
        {
            JToken node = root;
            foreach (var segment in path)
            {
                var next = (node as JObject)?[segment];
                if (next == null || (create && !(next is JObject)))
                {
                    if (!create)
                        return null;
                    next = new JObject();
                    ((JObject)node)[segment] = next;
                }
                node = next;
            }
            return node;
        }
    }
}
