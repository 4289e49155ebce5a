/*
 * Describes one reciter row stored in the Reader table and built from JSON; the caller assigns
 * AutoNum, which is its primary key.
 */
using Newtonsoft.Json;
using QuranLife.Data;
using SQLite;
using Xamarin.Forms;

namespace QuranLife.Model
{
    public class Reader
    {
        int autoNum;
        [JsonConstructor]
        public Reader()
        {

        }
        [PrimaryKey]
        public int AutoNum { get => autoNum; set => autoNum = value; }
        public string ReaderName { get; set; }
        public string ReaderPath { get; set; }
        public string EnglishName { get; set; }

    }
   
}
