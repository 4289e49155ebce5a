/*
 * Checks that AppDatabase saves, reads back and deletes bookmarks, fixed bookmarks, the single
 * user row, the single options row and readers. Each test calls the real database methods and then
 * asserts on what the getters return.
 */
using System.IO;
using QuranLife.Data;
using QuranLife.Model;
using Xunit;

namespace QuranLife.Tests
{
    public class AppDatabaseTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own new folder and
        /// database file and starts with no rows.
        /// </summary>
        readonly AppDatabase db = new AppDatabase(Path.Combine(DataFolder.NewFolder(), "test.db3"));

        [Fact]
        public void BookmarksSaveReplacesAddAddsDeleteRemoves()
        {
            db.SaveBookmark(new Bookmark { BookmarkName = "a", BookmarkPosition = "1" });
            var saved = Assert.Single(db.GetBookmarks());
            // The fetched row keeps its key, so saving it again is expected to replace the row,
            // leaving one bookmark with position "7".
            saved.BookmarkPosition = "7";
            db.SaveBookmark(saved);
            Assert.Equal("7", Assert.Single(db.GetBookmarks()).BookmarkPosition);

            // AddBookMark is expected to insert a second row beside the saved one.
            db.AddBookMark(new Bookmark { BookmarkName = "b", BookmarkPosition = "9" });
            Assert.Equal(2, db.GetBookmarks().Count);

            // The row is looked up again by its AutoNum before deleting, so only "b" should
            // remain.
            db.deleteBookmark(db.GetBookmark(saved.AutoNum));
            Assert.Equal("b", Assert.Single(db.GetBookmarks()).BookmarkName);
        }

        [Fact]
        public void FixedBookmarksAreFoundByTheirKeyAndDeleted()
        {
            db.SaveFixedBookmark(new FiexBookmark { FixedBookmarkName = "يس", FixedBookmarkPosition = "440" });
            var stored = Assert.Single(db.GetFixedBookmarks());
            // The fixed bookmark is found by the key the database gave it on save, not by its
            // name.
            Assert.Equal("440", db.GetFixBookmark(stored.FixedAutoNum).FixedBookmarkPosition);
            db.deleteFixedBookmark(stored);
            Assert.Empty(db.GetFixedBookmarks());
            // After the delete, a lookup by the old key is expected to give null rather than
            // throw.
            Assert.Null(db.GetFixBookmark(stored.FixedAutoNum));
        }

        [Fact]
        public void SavingAUserOrOptionsKeepsOneRowAndUpdateChangesIt()
        {
            db.SaveAppUser(new AppUser { Oid = "1", Frame = "Frame1", DeviceID = "d1" });
            // A second save with another Oid still leaves one user row: the returned user and
            // GetAppUser (a task, read through Result) both hold Oid "2".
            var user = db.SaveAppUser(new AppUser { Oid = "2", Frame = "Frame2", DeviceID = "d2" });
            Assert.Equal("2", user.Oid);
            user.Background = "Art3";
            Assert.Equal("Art3", db.UpdateUserOptions(user).Background);
            Assert.Equal("2", db.GetAppUser().Result.Oid);

            db.SaveAppOptions(new AppOptions { AutoNum = 1, Separator = "/" });
            // The options work the same way: AutoNum 2 replaces the row saved with AutoNum 1.
            var options = db.SaveAppOptions(new AppOptions { AutoNum = 2, Separator = "%2F" });
            options.ReaderPrefix = "?alt=media";
            Assert.Equal("?alt=media", db.UpdateAppOptions(options).ReaderPrefix);
            Assert.Equal(2, db.GetAppOptions().Result.AutoNum);
        }

        [Fact]
        public void ReadersAreStoredOnANewDatabase()
        {
            // The reader table can be written on a database that was never seeded, and a reader is
            // found by its AutoNum.
            db.SaveReader(new Reader { AutoNum = 3, ReaderName = "r" });
            Assert.Equal("r", db.GetReader(3).ReaderName);
            Assert.Single(db.GetReaders());
        }
    }
}
