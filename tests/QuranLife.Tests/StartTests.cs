/*
 * Checks what a start leaves behind. The first start writes a profile with the default art, frame,
 * device id and a GUID Oid, both locally and in the cloud file, and seeds the sorahs, parts and
 * bookmarks. A later start copies the cloud profile into the local one without seeding again. It
 * also checks how the device id is chosen and how the screen orientation changes around reading.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using QuranLife.Model;
using SQLite;
using Xunit;

namespace QuranLife.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Reads a data folder's cloud file as JSON.
        /// </summary>
        static JObject Cloud(string data) => JObject.Parse(File.ReadAllText(Path.Combine(data, "firebase-database-app-database.example.json")));

        [Fact]
        public void FirstStartSeedsOnceAndCreatesTheProfileALaterStartSyncsItFromTheCloud()
        {
            string data = DataFolder.NewFolder();
            string first = Device.Run(data, "screen", "--android-id", "a1b2c3d4e5f60718");
            Assert.Contains("log E/ixmeroQuranLife: We Start main activity here", first);
            Assert.Contains("log E/ixmeroQuranLife: App Forms start here", first);
            // The script only asks for the screen, so index 1 is that command's page.
            var screen = Device.Steps(first)[1].Page;
            Assert.StartsWith("page QuranLife.MainPage", screen);
            foreach (var card in new[] { "image1.png", "image2.png", "image3.png" })
                Assert.Contains("  Image: " + card, screen);

            var user = Device.Database(data).GetAppUser().Result;
            Assert.Equal(("Art1", "Frame1", "a1b2c3d4e5f60718"), (user.Background, user.Frame, user.DeviceID));
            Assert.True(Guid.TryParse(user.Oid, out _));
            // The cloud record sits under AppUsers, then the device id, then one generated key,
            // and it carries the same Oid as the local profile.
            var record = (JObject)Assert.Single(((JObject)Cloud(data)["AppUsers"]["a1b2c3d4e5f60718"]).Properties()).Value;
            Assert.Equal(user.Oid, (string)record["Oid"]);

            // Frame3 is put only into the cloud copy, so finding it locally after the next start
            // shows that the sync ran.
            record["Frame"] = "Frame3";
            var cloud = Cloud(data);
            ((JObject)cloud["AppUsers"]["a1b2c3d4e5f60718"]).Properties().Single().Value = record;
            File.WriteAllText(Path.Combine(data, "firebase-database-app-database.example.json"), cloud.ToString());

            // The cloud sync runs beside the main page; opening the read list gives it time before the device stops.
            Device.Run(data, "tap image1.png", "--android-id", "a1b2c3d4e5f60718");
            var db = Device.Database(data);
            Assert.Equal("Frame3", db.GetAppUser().Result.Frame);
            // After two starts each seeded table still holds one set: 114 sorahs, 30 parts, one
            // default bookmark at page 1 and one fixed bookmark يس at 440.
            using (var sqlite = new SQLiteConnection(Path.Combine(data, "QuranLifeAppNewDB.db3")))
                Assert.Equal(114, sqlite.Table<SorahList>().Count());
            Assert.Equal(30, db.GetPartLists().Count);
            var bookmark = Assert.Single(db.GetBookmarks());
            Assert.Equal(("افتراضي", "1"), (bookmark.BookmarkName, bookmark.BookmarkPosition));
            var fixedBookmark = Assert.Single(db.GetFixedBookmarks());
            Assert.Equal(("يس", "440"), (fixedBookmark.FixedBookmarkName, fixedBookmark.FixedBookmarkPosition));
        }

        [Theory]
        [InlineData("ABC123XYZ", "f00df00df00df00d", "ABC123XYZ")]
        [InlineData("unknown", "f00df00df00df00d", "f00df00df00df00d")]
        [InlineData("0", "f00df00df00df00d", "f00df00df00df00d")]
        public void TheDeviceIdIsTheSerialUnlessItIsUnknownOrZero(string serial, string androidId, string expected)
        {
            string data = DataFolder.NewFolder();
            // An empty script only starts the app, which is enough to write the profile.
            Device.Run(data, "", "--serial", serial, "--android-id", androidId);
            Assert.Equal(expected, Device.Database(data).GetAppUser().Result.DeviceID);
        }

        [Fact]
        public void ReadingAllowsRotationAndLeavingLocksPortrait()
        {
            var s = Device.Steps(Device.Run(DataFolder.NewFolder(), "tap image1.png\ntap الفاتحة\ntap btnBack"));
            // Opening a sorah allows rotation (orientation User), and btnBack locks portrait
            // again.
            Assert.Contains("orientation User", s[2].Shown);
            Assert.Contains("orientation Portrait", s[3].Shown);
        }
    }
}
