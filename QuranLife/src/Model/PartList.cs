/*
 * Named page range from StartPage to EndPage, stored in SQLite under an auto-incremented key and
 * built by Json.NET through its marked constructor.
 */
using SQLite;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace QuranLife.Model
{
    public class PartList
    {
        [JsonConstructor]
        public PartList()
        {
        }

        [PrimaryKey, AutoIncrement]
        public int AutoNum { get; set; }
        public string Part { get; set; }
        public int StartPage { get; set; }
        public int EndPage { get; set; }
    }
}
