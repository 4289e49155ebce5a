/*
 * Plain pair of strings, a name and a title, each held in its own private backing field.
 */
namespace QuranLife.Model
{
    public class PageArt
    {
        private string artTitle;
        private string artName;
        public string ArtName
        {
            get { return artName; }
            set { artName = value; }
        }
        public string ArtTitle
        {
            get { return artTitle; }
            set { artTitle = value; }
        }
    }
}
