/*
 * Runs each screen of the app from a new data folder through a script of taps, typing and choices.
 * It then checks the page dump after each command and what the device reported, and at the end
 * reads the local database and the JSON file that holds the cloud copy. Count measures list
 * lengths by counting dump lines that start with a prefix. The tests cover the read list, the
 * reading page and its night mode, the bookmark popup, the bookmarks page, preferences with their
 * cloud save, and ads that depend on a referral count.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace QuranLife.Tests
{
    /// <summary>The jobs of the app's screens, each run on the device from the start; s[i] is what the i-th command showed.</summary>
    public class ScreenTests
    {
        /// <summary>
        /// List rows appear as lines starting with two spaces and "Label: ", so the sorah list
        /// gives 114 and the part list 30.
        /// </summary>
        static int Count(string page, string line) => page.Split('\n').Count(l => l.StartsWith(line));

        [Fact]
        public void TheReadListListsFiltersAndOpensSorahsAndParts()
        {
            var s = Device.Steps(Device.Run(DataFolder.NewFolder(),
                "tap image1.png\ntap lblPart\ntap lblSorah\ntype filterText ابراهيم\ntype filterText\ntap إبراهيم\nback\ntap lblPart\ntap الجزء الثاني"));
            Assert.Equal(114, Count(s[1].Page, "  Label: "));
            Assert.Equal(30, Count(s[2].Page, "  Label: "));
            // The tab images swap between the G and W versions to mark which tab is selected.
            Assert.Contains("lblSorah Image: GSorah\n  lblPart Image: WPart", s[2].Page);
            Assert.Contains("lblSorah Image: WSorah\n  lblPart Image: GPart", s[3].Page);
            // The filter typed as ابراهيم still keeps the single row إبراهيم, and clearing the
            // filter brings back all 114.
            Assert.Equal(1, Count(s[4].Page, "  Label: "));
            Assert.Contains("  Label: إبراهيم", s[4].Page);
            Assert.Equal(114, Count(s[5].Page, "  Label: "));
            // Opening the sorah jumps to its page, 255. Back returns to the read list, and the
            // second part opens at page 22.
            Assert.Contains("lblPageNumber Label: 255", s[6].Page);
            Assert.StartsWith("page QuranLife.ReadList", s[7].Page);
            Assert.Contains("lblPageNumber Label: 22", s[9].Page);
        }

        [Fact]
        public void TheReadingPageShowsThePageAndMovesWithinTheBookWithTheBookmark()
        {
            string data = DataFolder.NewFolder();
            var s = Device.Steps(Device.Run(data,
                "tap image1.png\ntap البقرة\ntap bntNext\ntap btntallNext\ntap btntallBack\ntap bntBack\ntap bntBack\ntap bntBack\nback\ntap الناس\ntap bntNext\ntap btnBack\n" +
                "back\ntap image2.png\ntap lblBookmarks\ntap افتراضي\ntap bntNext\ntap btntallNext"));
            // Al-Baqara opens at page 2 with the default art, the sorah and part names, and the
            // page, border and footer canvases at these sizes.
            foreach (var line in new[] { "ImgBackground Image: QuranLife.Resources.Images.Arts.Art1.png", "lblSorah Label: البقرة", "lblPart Label: الجزء الاول",
                "lblPageNumber Label: 2", "ImgZoom SKCanvasView: 360x610 centre #ffffffff", "imgBorder SKCanvasView: 400x650 centre #ffc8b48c", "imgFooter SKCanvasView: 360x24 centre #fff0f0f0" })
                Assert.Contains(line, s[2].Page);
            // The screen is kept on while reading and released on leaving, whether by the system
            // back (s[9]) or the page's own btnBack (s[12]).
            Assert.Contains("screen kept on", s[2].Shown);
            // From page 2, bntNext and btntallNext each go one page forward, and btntallBack and
            // bntBack each go one page back. The third bntBack, at page 1, stays on 1.
            string[] pages = { "3", "4", "3", "2", "1", "1" };
            for (int i = 0; i < pages.Length; i++)
                Assert.Contains("lblPageNumber Label: " + pages[i] + "\n", s[3 + i].Page);
            Assert.Contains("screen may turn off", s[9].Shown);
            // bntNext on the last page, 604, stays there.
            Assert.Contains("lblPageNumber Label: 604\n", s[11].Page);
            Assert.Contains("screen may turn off", s[12].Shown);
            // Reopened from the default bookmark at page 1, two steps forward reach page 3, and
            // the bookmark is saved at that position.
            Assert.Contains("lblPageNumber Label: 1\n", s[16].Page);
            Assert.Contains("lblPageNumber Label: 3\n", s[18].Page);
            Assert.Equal("3", Device.Database(data).GetBookmarks().Single().BookmarkPosition);
        }

        [Fact]
        public void NightModeInvertsThePageAndStaysWhileTheAppRuns()
        {
            var s = Device.Steps(Device.Run(DataFolder.NewFolder(), "tap image1.png\ntap البقرة\ntap btnNightMode\nback\ntap الفاتحة\ntap btnNightMode"));
            // Night mode swaps the buttons to their N images and darkens the page and footer. The
            // setting is still on after leaving and opening another sorah, and a second tap turns
            // the page white again.
            foreach (var line in new[] { "btnNightMode SfButton: NightOn.png", "btnBack SfButton: NBack.png", "btnBookMark SfButton: NBookmark.png",
                "ImgZoom SKCanvasView: 360x610 centre #ff001a00", "imgFooter SKCanvasView: 360x24 centre #ff202020" })
                Assert.Contains(line, s[3].Page);
            Assert.Contains("btnNightMode SfButton: NightOn.png", s[5].Page);
            Assert.Contains("ImgZoom SKCanvasView: 360x610 centre #ffffffff", s[6].Page);
        }

        [Fact]
        public void TheBookmarkPopupSavesRegularAndFixedBookmarksAndCancels()
        {
            string data = DataFolder.NewFolder();
            var s = Device.Steps(Device.Run(data,
                "tap image1.png\ntap البقرة\ntap btnBookMark\ntype txtBookmarkName مراجعة\ntap btnSaveBookmark\ntap bntNext\ntap lblPageNumber\n" +
                "type txtBookmarkName حفظ\ntoggle optBookmarkFixed\ntap btnSaveBookmark\ntap btnBookMark\ntap btnSaveBookmark\ntap btnHideBookmark"));
            // The popup opens from btnBookMark and also from tapping the page number, and saving
            // with a name closes it.
            Assert.Contains("txtBookmarkName Entry", s[3].Page);
            Assert.DoesNotContain("txtBookmarkName", s[5].Page);
            Assert.Contains("txtBookmarkName Entry", s[7].Page);
            // Saving with no name leaves the popup open (s[12]) and adds nothing, and
            // btnHideBookmark closes it.
            Assert.Contains("txtBookmarkName Entry", s[12].Page);
            Assert.DoesNotContain("txtBookmarkName", s[13].Page);
            var db = Device.Database(data);
            // Each list keeps its seeded entry first: the default bookmark at 1 and the fixed
            // bookmark يس at 440. The unticked save goes to the regular list at page 2, and the
            // ticked one goes to the fixed list at page 3.
            Assert.Equal(new[] { ("افتراضي", "1"), ("مراجعة", "2") }, db.GetBookmarks().Select(b => (b.BookmarkName, b.BookmarkPosition)));
            Assert.Equal(new[] { ("يس", "440"), ("حفظ", "3") }, db.GetFixedBookmarks().Select(b => (b.FixedBookmarkName, b.FixedBookmarkPosition)));
        }

        [Fact]
        public void TheBookmarksPageOpensAndDeletesBothKinds()
        {
            string data = DataFolder.NewFolder();
            var s = Device.Steps(Device.Run(data,
                "tap image1.png\ntap البقرة\ntap btnBookMark\ntype txtBookmarkName ب2\ntap btnSaveBookmark\nback\nback\ntap image2.png\ntap يس\nback\n" +
                "tap lblBookmarks\ntap ب2\ntap bntNext\nback\ntap deleteBookMark.png\ntap lblFixedBookmarks\ntap deleteBookMark.png"));
            // The bookmarks screen opens on the fixed list (s[8]), whose يس opens page 440. The
            // lblBookmarks tab lists the default bookmark and the one saved at page 2.
            Assert.Contains("  Label: يس", s[8].Page);
            Assert.Contains("lblPageNumber Label: 440", s[9].Page);
            Assert.Contains("  Label: افتراضي", s[11].Page);
            Assert.Contains("  Label: ب2", s[11].Page);
            Assert.Contains("lblPageNumber Label: 2\n", s[12].Page);
            // Reading on from the ب2 bookmark moves it to page 3, as the database shows at the
            // end.
            Assert.Contains("lblPageNumber Label: 3\n", s[13].Page);
            // Tapping deleteBookMark.png removed افتراضي and kept ب2. On the fixed tab it removed
            // يس, leaving the fixed list empty.
            Assert.DoesNotContain("Label: افتراضي", s[15].Page);
            Assert.Contains("  Label: ب2", s[15].Page);
            Assert.DoesNotContain("Label: يس", s[17].Page);
            var bookmark = Assert.Single(Device.Database(data).GetBookmarks());
            Assert.Equal(("ب2", "3"), (bookmark.BookmarkName, bookmark.BookmarkPosition));
            Assert.Empty(Device.Database(data).GetFixedBookmarks());
        }

        [Fact]
        public void PreferencesPreviewSaveLocallyAndInTheCloudAndGoBack()
        {
            string data = DataFolder.NewFolder();
            var s = Device.Steps(Device.Run(data,
                "tap image3.png\nchoose cboBackground زخرفة مزهرة\nchoose cboBorder اطار ناعم\ntap btnSave\ntap image3.png\ntap btnPrivacyPolicy\nback\ntap btnBack\ntap image3.png\nback",
                "--android-id", "5555aaaa5555aaaa"));
            // Preferences open on the default choices, and each new choice is previewed at once
            // (s[2], s[3]) before any save.
            Assert.Contains("cboBackground YSComboBox: زخرفة هندسية ضيقة", s[1].Page);
            Assert.Contains("cboBorder YSComboBox: اطار عريض", s[1].Page);
            Assert.Contains("ImgZoom SKCanvasView: 360x623 centre #ff28503c", s[2].Page);
            Assert.Contains("imgBorder SKCanvasView: 400x663 centre #ffa08c64", s[3].Page);
            // btnSave returns to the main page with the new art. It stores Art3 and Frame2
            // locally, and in the cloud file under AppUsers, then the device id, then one
            // generated key.
            Assert.StartsWith("page QuranLife.MainPage", s[4].Page);
            Assert.Contains("imgAllBackground Image: QuranLife.Resources.Images.Arts.Art3.png", s[4].Page);
            Assert.Contains("cboBackground YSComboBox: زخرفة مزهرة", s[5].Page);
            // The privacy policy page and back return to preferences, while btnBack and the system
            // back both go to the main page.
            Assert.StartsWith("page QuranLife.PrivacyPolicy", s[6].Page);
            Assert.StartsWith("page QuranLife.Preferances", s[7].Page);
            Assert.StartsWith("page QuranLife.MainPage", s[8].Page);
            Assert.StartsWith("page QuranLife.MainPage", s[10].Page);
            var user = Device.Database(data).GetAppUser().Result;
            Assert.Equal(("Art3", "Frame2"), (user.Background, user.Frame));
            var cloud = JObject.Parse(File.ReadAllText(Path.Combine(data, "firebase-database-app-database.example.json")));
            var record = ((JObject)cloud["AppUsers"]["5555aaaa5555aaaa"]).Properties().Single().Value;
            Assert.Equal(("Art3", "Frame2"), ((string)record["Background"], (string)record["Frame"]));

            // A later start takes the cloud copy (keyed by the device id there), and a second save still lands.
            s = Device.Steps(Device.Run(data, "tap image2.png\nback\ntap image3.png\nchoose cboBackground زخرفة هندسية متباعدة\ntap btnSave",
                "--android-id", "5555aaaa5555aaaa"));
            Assert.Contains("imgAllBackground Image: QuranLife.Resources.Images.Arts.Art2.png", s[5].Page);
            Assert.Equal("Art2", Device.Database(data).GetAppUser().Result.Background);
            cloud = JObject.Parse(File.ReadAllText(Path.Combine(data, "firebase-database-app-database.example.json")));
            Assert.Equal("Art2", (string)((JObject)cloud["AppUsers"]["5555aaaa5555aaaa"]).Properties().Single().Value["Background"]);

            // A saved background that no entry matches leaves that combo empty; saving keeps it.
            data = DataFolder.NewFolder();
            File.WriteAllText(Path.Combine(data, "firebase-database-app-database.example.json"),
                "{\"AppUsers\":{\"9999cccc9999cccc\":{\"-k\":{\"Oid\":\"o\",\"DeviceID\":\"9999cccc9999cccc\",\"Background\":\"Art9\",\"Frame\":\"Frame2\"}}}}");
            s = Device.Steps(Device.Run(data, "tap image3.png\ntap btnSave", "--android-id", "9999cccc9999cccc"));
            // The blank after the colon means no entry is selected.
            Assert.Contains("cboBackground YSComboBox: \n", s[1].Page);
            Assert.StartsWith("page QuranLife.MainPage", s[2].Page);
            user = Device.Database(data).GetAppUser().Result;
            // The only source of Art9 here is the cloud file written above, so the start copied it
            // into the local profile, and saving without touching the combo keeps it.
            Assert.Equal(("Art9", "Frame2"), (user.Background, user.Frame));
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(3, false)]
        public void AdsFollowTheReferralCount(int referrals, bool ads)
        {
            string data = DataFolder.NewFolder();
            // The referral count is put into the cloud file under the device id before the start.
            // With 0 referrals ads run, and with 3 they do not.
            File.WriteAllText(Path.Combine(data, "firebase-database-app-database.example.json"),
                "{\"AppUsersReferralCount\":{\"7777bbbb7777bbbb\":{\"-k\":{\"DeviceID\":\"7777bbbb7777bbbb\",\"ReferralCount\":" + referrals + "}}}}");
            var s = Device.Steps(Device.Run(data, "tap image2.png\nback\ntap image3.png", "--android-id", "7777bbbb7777bbbb"));
            // s[0] is the start, where the interstitial is loaded. The banner shows at start, at
            // s[1] and on preferences at s[3], and the interstitial shows when image2 opens (s[1])
            // and when image3 opens (s[3]).
            Assert.Equal(ads, s[0].Shown.Contains("interstitial loaded"));
            foreach (int i in new[] { 0, 1, 3 })
                Assert.Equal(ads, s[i].Page.Contains("myAds MTAdView: ad banner"));
            Assert.Equal(ads, s[1].Shown.Contains("interstitial shown"));
            Assert.Equal(ads, s[3].Shown.Contains("interstitial shown"));
        }
    }
}
