/*
 * Stores sorah and part page ranges, bookmarks, fixed bookmarks, readers, one user record and one
 * options record in a single SQLite database through an async connection. The constructor creates
 * every table before any other call can run. Most methods block on the async calls with Wait or
 * Result, so callers get finished results on their own thread. The user and options tables are
 * kept to one row each: their save methods clear the table before inserting, and their getters
 * return the first row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuranLife.Model;
using SQLite;

namespace QuranLife.Data
{
   public class AppDatabase
    {
        /// <summary>
        /// One connection, opened in the constructor and shared by every method.
        /// </summary>
        readonly SQLiteAsyncConnection database;

        public AppDatabase(string dbPath)
        {
            database = new SQLiteAsyncConnection(dbPath);

            // Wait blocks until each table exists, so queries made right after construction cannot
            // hit a missing table.
            database.CreateTableAsync<AppUser>().Wait();
            database.CreateTableAsync<Bookmark>().Wait();
            database.CreateTableAsync<SorahList>().Wait();
            database.CreateTableAsync<PartList>().Wait();
            database.CreateTableAsync<AppOptions>().Wait();
            database.CreateTableAsync<FiexBookmark>().Wait();
            database.CreateTableAsync<Reader>().Wait();
        }
        public void SaveSorahs(List<SorahList> sorahs) {
            // The true argument runs the whole batch in one transaction, so a failing row leaves
            // none of the list inserted.
            database.InsertAllAsync(sorahs,true).Wait();
        }
        public SorahList GetSorah(int pageNumber) {
            // Pages 1 and 604 must equal a StartPage exactly. Every other page needs StartPage <=
            // page < EndPage, so a sorah spanning 50 to 76 matches pages 50 through 75, and page
            // 76 must be covered by another row. Returns null when no row matches.
            if (pageNumber == 1 || pageNumber == 604) {
                return database.Table<SorahList>().Where(i => i.StartPage == pageNumber).FirstOrDefaultAsync().Result;
            }
            return database.Table<SorahList>().Where(i => i.StartPage <= pageNumber && i.EndPage > pageNumber).FirstOrDefaultAsync().Result;
        }
        public List<PartList> GetPartLists()
        {
            return database.Table<PartList>().ToListAsync().Result;
        }
        public void SaveParts(List<PartList> parts)
        {
            database.InsertAllAsync(parts,true).Wait();
        }
        public PartList GetPart(int pageNumber)
        {
            // Unlike GetSorah, both ends are inclusive, so a part spanning 22 to 41 matches page
            // 41; if two parts share a boundary page, the first row found wins.
            return database.Table<PartList>().Where(i => i.StartPage <= pageNumber && i.EndPage >= pageNumber).FirstOrDefaultAsync().Result;
        }

        public Task<AppOptions> GetAppOptions()
        {
            // Returns the pending task, and its result is null when the table is empty.
            return database.Table<AppOptions>().FirstOrDefaultAsync();
        }
        public void DeleteOptions()
        {
            database.ExecuteAsync("Delete from AppOptions");
        }
        public AppOptions UpdateAppOptions(AppOptions item) {
            database.UpdateAsync(item).Wait();
            // Rereads the first row, which after SaveAppOptions is the only row.
            return GetAppOptions().Result;
        }
        public AppOptions SaveAppOptions(AppOptions item) {
            // Clearing the table first keeps at most one options row, so GetAppOptions returns the
            // item just inserted.
            database.ExecuteAsync("Delete from AppOptions").Wait();
            database.InsertAsync(item).Wait();
            return GetAppOptions().Result;
        }

        public Task<AppUser> GetAppUser()
        {
            return database.Table<AppUser>().FirstOrDefaultAsync();
        }
        public void DeleteUsers() {
            database.ExecuteAsync("Delete from AppUser");
        }
        public AppUser UpdateUserOptions(AppUser item) {
            database.UpdateAsync(item).Wait();
            // Like UpdateAppOptions, this reads back the single stored user row.
            return GetAppUser().Result;
        }
        public AppUser SaveAppUser(AppUser item) {
            // Delete-then-insert keeps the user table to one row, which GetAppUser relies on.
            database.ExecuteAsync("Delete from AppUser").Wait();
            database.InsertAsync(item).Wait();
            return GetAppUser().Result;
        }

       public Reader GetReader(int AutoNum)
        {
            return database.Table<Reader>().Where(i => i.AutoNum == AutoNum).FirstOrDefaultAsync().Result;
        }
        public void SaveReader(Reader reader) {
            // AutoNum is the primary key and is not generated, so inserting a reader with an
            // existing AutoNum fails, and Wait rethrows the failure wrapped in an
            // AggregateException.
            database.InsertAsync(reader).Wait();
        }
        public void TruncateReader()
        {
            database.ExecuteAsync("Delete from Reader");
        }          
        public List<Reader> GetReaders()
        {
            return database.Table<Reader>().ToListAsync().Result;
        }

        public void SaveFixedBookmark(FiexBookmark fb) {
            database.InsertAsync(fb).Wait();
        }
        public void SaveBookmark(Bookmark BM) {
            // Replaces any existing row with the same primary key, whereas AddBookMark only
            // inserts.
            database.InsertOrReplaceAsync(BM).Wait();
        }
        public void AddBookMark(Bookmark bm) {
            database.InsertAsync(bm).Wait();
        }
        public Bookmark GetBookmark(int AutoNum)
        {
            return database.Table<Bookmark>().Where(i => i.AutoNum == AutoNum).FirstOrDefaultAsync().Result;
        }
        public FiexBookmark GetFixBookmark(int AutoNum)
        {
            // Fixed bookmarks are matched on FixedAutoNum, not AutoNum.
            return database.Table<FiexBookmark>().Where(i => i.FixedAutoNum == AutoNum).FirstOrDefaultAsync().Result;
        }
        public void deleteBookmark(Bookmark bm) {
            // DeleteAsync removes the row whose primary key matches the given object.
            database.DeleteAsync(bm).Wait();
        }
        public void deleteFixedBookmark(FiexBookmark bm) {
            database.DeleteAsync(bm).Wait();
        }
        public List<FiexBookmark> GetFixedBookmarks()
        {
            return database.Table<FiexBookmark>().ToListAsync().Result;
        }
        public List<Bookmark> GetBookmarks()
        {
            return database.Table<Bookmark>().ToListAsync().Result;
        }

    }
}
