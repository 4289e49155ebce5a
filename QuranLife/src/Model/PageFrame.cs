/*
 * Plain pair of strings, a frame name and a frame title, each held in its own private backing
 * field.
 */
namespace QuranLife.Model
{
    public class PageFrame
    {
        private string frameTitle;
        private string frameName;
        public string FrameName
        {
            get { return frameName; }
            set { frameName = value; }
        }
        public string FrameTitle
        {
            get { return frameTitle; }
            set { frameTitle = value; }
        }
    }
}
