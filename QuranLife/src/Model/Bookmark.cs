/*
 * Named saved position stored in SQLite under an auto-incremented AutoNum key. Its empty
 * constructor is the one marked for Json.NET.
 */
using SQLite;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace QuranLife.Model
{
    public class Bookmark
    {
        [JsonConstructor]
        public Bookmark()
        {
        }

        [PrimaryKey, AutoIncrement]
        public int AutoNum { get; set; }
        public string BookmarkName { get; set; }
        public string BookmarkPosition { get; set; }
    }
}
