/*
 * Holds one bookmark as a name and a position, stored as a SQLite table row and readable from
 * JSON, and tells bound listeners when a property changes. Each setter stores a new value and
 * raises PropertyChanged with the property's name only when the value differs, so assigning the
 * same value again stays silent.
 */
namespace QuranLife.Model
{
    public class FiexBookmark : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Json.NET builds instances through this empty constructor and then fills them through the
        /// public setters.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public FiexBookmark() { }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void RaisedOnPropertyChanged(string _PropertyName)
        {
            // With no subscriber attached the event is null, so the notification is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
            }
        }


        int fixedautoNum;
        string fixedbookmarkName;
        string fixedbookmarkPosition;

        /// <summary>
        /// SQLite makes this the row key and fills it in on insert.
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int FixedAutoNum
        {
            get { return fixedautoNum; }
            set
            {
                if (fixedautoNum != value)
                {
                    fixedautoNum = value;
                    RaisedOnPropertyChanged("FixedAutoNum");
                }
            }
        }

        public string FixedBookmarkName
        {
            get { return fixedbookmarkName; }
            set
            {
                if (fixedbookmarkName != value)
                {
                    fixedbookmarkName = value;
                    RaisedOnPropertyChanged("FixedBookmarkName");
                }
            }
        }
        public string FixedBookmarkPosition
        {
            get { return fixedbookmarkPosition; }
            set
            {
                if (fixedbookmarkPosition != value)
                {
                    fixedbookmarkPosition = value;
                    RaisedOnPropertyChanged("FixedBookmarkPosition");
                }
            }
        }
    }
}
