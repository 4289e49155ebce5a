/*
 * Backs a bookmarks screen with two lists loaded from App.Database at construction: ordinary
 * bookmarks and fixed bookmarks. Four Command objects handle the view's actions. The open commands
 * push a ReadPage through the injected INavigation. The delete commands remove the record from the
 * database first, then remove the matching item from the in-memory collection so the bound list
 * updates.
 */
using QuranLife.Model;
using Syncfusion.DataSource.Extensions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace QuranLife
{
    public class BookmarksViewModel : INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        public BookmarksViewModel(INavigation navigation)
        {
            Navigation = navigation;
            Command = new Command(OpenAction);
            FixedCommand = new Command(OpenFixedAction);
            DeleteCommand = new Command(DeleteAction);
            DeleteFixedCommand = new Command(DeleteFixedAction);

            // Copied item by item into a new ObservableCollection, so later Remove calls raise
            // change notifications for the view.
            List<FiexBookmark> fixedBookmarks = App.Database.GetFixedBookmarks();
            FiexBookmarks = new ObservableCollection<FiexBookmark>();
            foreach (FiexBookmark bookmark in fixedBookmarks)
            {
                FiexBookmarks.Add(bookmark);
            }

            Bookmarks = App.Database.GetBookmarks().ToObservableCollection();
            
        }
        private void OpenAction(object obj)
        {
            // The command parameter must be a boxed int key; it is looked up again in the database
            // rather than taken from the bound item.
            int autoNum = (int)obj;
            Bookmark bookmark = App.Database.GetBookmark(autoNum);
            // Stored in shared App state before navigating; ReadPage gets false here, while fixed
            // bookmarks pass true.
            App.CurBookmark = bookmark;
            Navigation.PushAsync(new ReadPage(bookmark.BookmarkPosition, false));
        }
        private void OpenFixedAction(object obj)
        {
            string pageNumber = (string)obj;
            Navigation.PushAsync(new ReadPage(pageNumber, true));
        }
        private void DeleteAction(object obj)
        {
            try
            {
                
                int autoNum = (int)obj;
                Bookmark bookmark = App.Database.GetBookmark(autoNum);
                  App.Database.deleteBookmark(bookmark);
                  // FirstOrDefault yields null when no item has this key, and Remove(null) just
                  // returns false. If the cast, lookup or delete throws, this line is skipped.
                  Bookmarks.Remove(Bookmarks.Where(bm => bm.AutoNum == autoNum).FirstOrDefault());
            }
            catch
            {
                
            }
        }
        private void DeleteFixedAction(object obj)
        {
            try
            {

                int autoNum = (int)obj;
                FiexBookmark bookmark = App.Database.GetFixBookmark(autoNum);
                App.Database.deleteFixedBookmark(bookmark);
                FiexBookmarks.Remove(FiexBookmarks.Where(bm => bm.FixedAutoNum == autoNum).FirstOrDefault());
            }
            catch
            {

            }
            // Raised after the catch, so it fires whether or not the deletion succeeded.
            OnPropertyChanged("FiexBookmarks");
        }
        public Command Command { get; set; }
        public Command FixedCommand { get; set; }
        public Command DeleteCommand { get; set; }
        public Command DeleteFixedCommand { get; set; }
        public INavigation Navigation { get; set; }
        public ObservableCollection<FiexBookmark> FiexBookmarks { get; set; }
        public ObservableCollection<Bookmark> Bookmarks { get; set; }
    }

}
