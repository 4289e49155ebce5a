/*
 * Settings record keyed by AutoNum in SQLite, also stored under the shared Default options node in
 * the database.
 */
using SQLite;

namespace QuranLife.Model
{
    public class AppOptions
    {
        public bool UseFirebaseFileSystem { get; set; }
        public string ReadersBaseUrl { get; set; }
        public string ReaderPrefix { get; set; }
        public string Separator { get; set; }
        [PrimaryKey]
        public int AutoNum { get; set; }
    }
}
