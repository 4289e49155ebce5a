/*
 * Sets up the Xamarin.Forms application and holds the static state other code reads through App.
 * The constructor runs once in a fixed order: it gets the platform device service, registers the
 * control license, and seeds the local database with the 114 sura ranges and 30 part ranges if
 * they are absent. It then builds the frame and decoration choices, makes sure a bookmark and a
 * fixed bookmark exist, and sets the remote file options. Next it resolves the user profile from
 * the local database, else from the cloud by device id, else by creating one, and finally
 * configures ads and shows the main page. The database connection is opened lazily on first use of
 * Database, which the constructor triggers early.
 */
using System;
using System.Collections.Generic;
using MarcTron.Plugin;
using QuranLife.Data;
using QuranLife.Model;
using QuranLife.Util;
using Syncfusion.Licensing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuranLife
{
    public partial class App : Application
    {
        /// <summary>
        /// Backing field for Database; it stays null until the first read of that property creates
        /// it.
        /// </summary>
        static AppDatabase database;
        /// <summary>
        /// Profile shared by the whole app. It is non-null once the constructor ends, but the
        /// background cloud task may swap in a different object later.
        /// </summary>
        public static AppUser CurAppUser;
        /// <summary>
        /// Frame choices built in the constructor. Each FrameName matches the key stored in
        /// AppUser.Frame, such as the "Frame1" given to new users.
        /// </summary>
        public static List<PageFrame> PageFrames;
        /// <summary>
        /// Decoration choices built in the constructor. Each ArtName matches the key stored in
        /// AppUser.Background, such as the "Art1" given to new users.
        /// </summary>
        public static List<PageArt> PageArts; 
        /// <summary>
        /// Declared here but never assigned in this class, so it stays null unless other code fills
        /// it.
        /// </summary>
        public static List<Reader> Readers;
        /// <summary>
        /// First row returned by GetBookmarks during startup. It stays null if the bookmark setup
        /// throws, because the catch there does nothing.
        /// </summary>
        public static Bookmark CurBookmark;
        /// <summary>
        /// Platform service from DependencyService. Logging and the device id used to find the
        /// cloud profile both go through it, so it is fetched before anything else.
        /// </summary>
        public static IDeviceInfo DeviceInfo;
        /// <summary>
        /// Remote storage options, rebuilt in code on every start rather than loaded from the
        /// database.
        /// </summary>
        public static AppOptions CurAppOptions;

        /// <summary>
        /// Returns the page on top of the main page's navigation stack. For example, with a stack
        /// of [MainPage, ReaderPage] the count is 2, index 1 is read, and ReaderPage is returned.
        /// Pages pushed modally are kept in the separate ModalStack and are never returned by this
        /// method.
        /// </summary>
        public static Page GetCurPage()
        {
          Page cp;
         // An empty stack happens when MainPage is not a NavigationPage or nothing has been
         // pushed; the main page itself is then the current page.
         if (Application.Current.MainPage.Navigation.NavigationStack.Count > 0)
         {
           cp = Application.Current.MainPage.Navigation.NavigationStack[Application.Current.MainPage.Navigation.NavigationStack.Count-1];
         }
         else
         {
           cp = Application.Current.MainPage;
         }

         return cp;
        }

        /// <summary>
        /// The order of steps matters: DeviceInfo must exist before the first log call, and the
        /// profile must be resolved before its NightMode is reset further down.
        /// </summary>
        public App()
        {
            // DependencyService.Get returns null when no platform implementation is registered,
            // and the log call right after would then throw.
            DeviceInfo = DependencyService.Get<IDeviceInfo>();
            DeviceInfo.log("App Forms start here");
            // Runs before InitializeComponent and before any page is built, so the license is in
            // place before any licensed control is created.
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
            DeviceInfo.log("Register Syncfusion");
            InitializeComponent();
            DeviceInfo.log("Register initialize components");
            // A missing sura 1 is taken to mean the table was never seeded. This check runs on
            // every start, but the insert happens only on the first one.
            if (App.Database.GetSorah(1) == null)
                CreateFullSorahList();
            // The parts table is checked on its own, so a database that has suras but no parts
            // still gets them.
            if (App.Database.GetPartLists().Count == 0)
                CreateAllParts();
            DeviceInfo.log("Parts,sorah,");
            // Both lists are rebuilt in memory on every start and never stored. The Arabic titles
            // are the text shown to the user.
            PageFrames = new List<PageFrame>();
            PageFrames.Add(new PageFrame { FrameName = "Frame1", FrameTitle = "اطار عريض" });
            PageFrames.Add(new PageFrame { FrameName = "Frame2", FrameTitle = "اطار ناعم" });
            PageFrames.Add(new PageFrame { FrameName = "Frame3", FrameTitle = "اطار ناعم جدا" });
            PageArts = new List<PageArt>();
            PageArts.Add(new PageArt { ArtName = "Art1", ArtTitle = "زخرفة هندسية ضيقة" });
            PageArts.Add(new PageArt { ArtName = "Art2", ArtTitle = "زخرفة هندسية متباعدة" });
            PageArts.Add(new PageArt { ArtName = "Art3", ArtTitle = "زخرفة مزهرة" });
            DeviceInfo.log("Pages and Frames");
            try
            {
              // A default bookmark at page position "1" is created only when none exists. The list
              // is then read back, so CurBookmark is the row as stored in the database.
              List<Bookmark> bookmarks = App.Database.GetBookmarks();
              
          if (bookmarks == null || bookmarks.Count == 0)
          {
            var bm = new Bookmark
            {
              BookmarkName = "افتراضي",
              BookmarkPosition = "1"
            };
            App.Database.SaveBookmark(bm);
            bookmarks = App.Database.GetBookmarks();
          }

          // If the list read back is still empty, this index throws. The catch then skips the rest
          // of the block, so the fixed bookmark is not checked on that start.
          CurBookmark = bookmarks[0];
          // Seeds one fixed bookmark when there is none. Its position "440" is the StartPage given
          // to the sura of the same name in CreateFullSorahList.
          List<FiexBookmark> fixedBookmarks = App.Database.GetFixedBookmarks();
          if (fixedBookmarks == null || fixedBookmarks.Count == 0)
          {
            var bm = new FiexBookmark
            {
              FixedBookmarkName = "يس",
              FixedBookmarkPosition = "440"
            };
            App.Database.SaveFixedBookmark(bm);
          }
              DeviceInfo.log("finish bookmarks");
            }
            catch
            {
            }

            // Separator "%2F" is the percent-encoded form of "/". The storage path segments are
            // joined with it instead of a plain slash.
            CurAppOptions = new AppOptions()
            {
                UseFirebaseFileSystem = true,
                ReadersBaseUrl = "https://firebasestorage.googleapis.com/v0/b/YOUR_FIREBASE_BUCKET/o/Quran",
                ReaderPrefix = "?alt=media",
                Separator = "%2F",
                AutoNum = 1
            };

            // Result blocks the UI thread until the local read finishes. A null result means this
            // device has no stored profile yet.
            CurAppUser = App.Database.GetAppUser().Result;
            if (CurAppUser == null)
            {
                // On first run the cloud lookup is synchronous, so startup waits for the network
                // call to finish before the main page is created.
                CurAppUser = firebaseHelper.GetAppUser(DeviceInfo.DeviceId());
                if (CurAppUser == null)
                {
                    // A new profile gets Art1, Frame1 and reader 1, plus a fresh GUID as Oid. The
                    // device id lets a later install on the same device find this profile in the
                    // cloud.
                    AppUser newUser = new AppUser();
                    newUser.Background = "Art1";
                    newUser.Frame = "Frame1";
                    newUser.Reader = 1;
                    newUser.Oid = Guid.NewGuid().ToString();
                    newUser.DeviceID = DeviceInfo.DeviceId();
                    // CurAppUser takes the object that SaveAppUser returns, not newUser, while the
                    // upload just below sends newUser.
                    CurAppUser = App.Database.SaveAppUser(newUser);
                    firebaseHelper.AddUser(newUser, newUser.DeviceID);
                }
                else
                {
                    // A profile found in the cloud is saved locally, so the next start takes the
                    // local branch and does not wait on the network.
                    CurAppUser = App.Database.SaveAppUser(CurAppUser);
                }
            }
            else
            {
                // The local profile is used right away, and the cloud lookup runs off the UI
                // thread. If the cloud has no record, the local one is uploaded. If it has one, it
                // replaces CurAppUser and the local options on the UI thread once the task
                // finishes, so code running before then sees the local values. It keeps the local
                // key, which the local options are stored under, and the night mode in force.
                System.Threading.Tasks.Task.Run(() =>
                {
                    AppUser cloudUser = firebaseHelper.GetAppUser(DeviceInfo.DeviceId());
                    if (cloudUser == null)
                    {
                        firebaseHelper.AddUser(CurAppUser, CurAppUser.DeviceID);
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            cloudUser.Oid = CurAppUser.Oid;
                            cloudUser.NightMode = CurAppUser.NightMode;
                            CurAppUser = cloudUser;
                            App.Database.UpdateUserOptions(CurAppUser);
                        });
                    }
                });
            }
            DeviceInfo.log("AppUsers finish");

            // Night mode is reset on every start whatever the stored value. A cloud profile
            // assigned later by the background task takes the night mode from this object.
            CurAppUser.NightMode = false;
            // Ads are requested as non-personalized, and restricted data processing is turned off.
            CrossMTAdmob.Current.UserPersonalizedAds = false;
            CrossMTAdmob.Current.UseRestrictedDataProcessing = false;
            CrossMTAdmob.Current.AdsId = "YOUR_ADMOB_AD_UNIT_ID";
            CrossMTAdmob.Current.TestDevices = new List<string> { "YOUR_TEST_DEVICE_ID_1", "", "" };
            // This assignment replaces the list set on the line above, so only this list is in
            // force.
            CrossMTAdmob.Current.TestDevices = new List<string> { "YOUR_TEST_DEVICE_ID_2", "YOUR_TEST_DEVICE_ID_1", "", "" };
         
            DeviceInfo.log("Start Main page");
            // Wrapping MainPage in a NavigationPage gives it a navigation stack, which GetCurPage
            // reads.
            MainPage = new NavigationPage(new MainPage());
            DeviceInfo.log("finish Main page");
        }

        /// <summary>
        /// Writes all 114 suras, in order, with the range of pages each one covers, from page 1 to
        /// 604. A page can hold the end of one sura and the start of the next, so a StartPage often
        /// equals the previous EndPage: Al-Baqarah ends on 50, and the next sura also starts on 50.
        /// Several short suras have equal start and end pages.
        /// </summary>
        void CreateFullSorahList()
        {
            List<SorahList> sorahList = new List<SorahList>();
            sorahList.Add(new SorahList { Sorah = "الفاتحة", StartPage = 1, EndPage = 1 });
            sorahList.Add(new SorahList { Sorah = "البقرة", StartPage = 2, EndPage = 50 });
            sorahList.Add(new SorahList { Sorah = "آل عمران", StartPage = 50, EndPage = 77 });
            sorahList.Add(new SorahList { Sorah = "النساء", StartPage = 77, EndPage = 106 });
            sorahList.Add(new SorahList { Sorah = "المائدة", StartPage = 106, EndPage = 128 });
            sorahList.Add(new SorahList { Sorah = "الأنعام", StartPage = 128, EndPage = 151 });
            sorahList.Add(new SorahList { Sorah = "الأعراف", StartPage = 151, EndPage = 177 });
            sorahList.Add(new SorahList { Sorah = "الأنفال", StartPage = 177, EndPage = 187 });
            sorahList.Add(new SorahList { Sorah = "التوبة", StartPage = 187, EndPage = 208 });
            sorahList.Add(new SorahList { Sorah = "يونس", StartPage = 208, EndPage = 221 });
            sorahList.Add(new SorahList { Sorah = "هود", StartPage = 221, EndPage = 235 });
            sorahList.Add(new SorahList { Sorah = "يوسف", StartPage = 235, EndPage = 249 });
            sorahList.Add(new SorahList { Sorah = "الرعد", StartPage = 249, EndPage = 255 });
            sorahList.Add(new SorahList { Sorah = "إبراهيم", StartPage = 255, EndPage = 262 });
            sorahList.Add(new SorahList { Sorah = "الحجر", StartPage = 262, EndPage = 267 });
            sorahList.Add(new SorahList { Sorah = "النحل", StartPage = 267, EndPage = 282 });
            sorahList.Add(new SorahList { Sorah = "الإسراء", StartPage = 282, EndPage = 293 });
            sorahList.Add(new SorahList { Sorah = "الكهف", StartPage = 293, EndPage = 305 });
            sorahList.Add(new SorahList { Sorah = "مريم", StartPage = 305, EndPage = 312 });
            sorahList.Add(new SorahList { Sorah = "طه", StartPage = 312, EndPage = 322 });
            sorahList.Add(new SorahList { Sorah = "الأنبياء", StartPage = 322, EndPage = 332 });
            sorahList.Add(new SorahList { Sorah = "الحج", StartPage = 332, EndPage = 342 });
            sorahList.Add(new SorahList { Sorah = "المؤمنون", StartPage = 342, EndPage = 350 });
            sorahList.Add(new SorahList { Sorah = "النور", StartPage = 350, EndPage = 359 });
            sorahList.Add(new SorahList { Sorah = "الفرقان", StartPage = 359, EndPage = 367 });
            sorahList.Add(new SorahList { Sorah = "الشعراء", StartPage = 367, EndPage = 377 });
            sorahList.Add(new SorahList { Sorah = "النمل", StartPage = 377, EndPage = 385 });
            sorahList.Add(new SorahList { Sorah = "القصص", StartPage = 385, EndPage = 396 });
            sorahList.Add(new SorahList { Sorah = "العنكبوت", StartPage = 396, EndPage = 404 });
            sorahList.Add(new SorahList { Sorah = "الروم", StartPage = 404, EndPage = 411 });
            sorahList.Add(new SorahList { Sorah = "لقمان", StartPage = 411, EndPage = 415 });
            sorahList.Add(new SorahList { Sorah = "السجدة", StartPage = 415, EndPage = 418 });
            sorahList.Add(new SorahList { Sorah = "الأحزاب", StartPage = 418, EndPage = 428 });
            sorahList.Add(new SorahList { Sorah = "سبأ", StartPage = 428, EndPage = 434 });
            sorahList.Add(new SorahList { Sorah = "فاطر", StartPage = 434, EndPage = 440 });
            sorahList.Add(new SorahList { Sorah = "يس", StartPage = 440, EndPage = 446 });
            sorahList.Add(new SorahList { Sorah = "الصافات", StartPage = 446, EndPage = 453 });
            sorahList.Add(new SorahList { Sorah = "ص", StartPage = 453, EndPage = 458 });
            sorahList.Add(new SorahList { Sorah = "الزمر", StartPage = 458, EndPage = 467 });
            sorahList.Add(new SorahList { Sorah = "غافر", StartPage = 467, EndPage = 477 });
            sorahList.Add(new SorahList { Sorah = "فصلت", StartPage = 477, EndPage = 483 });
            sorahList.Add(new SorahList { Sorah = "الشورى", StartPage = 483, EndPage = 489 });
            sorahList.Add(new SorahList { Sorah = "الزخرف", StartPage = 489, EndPage = 496 });
            sorahList.Add(new SorahList { Sorah = "الدخان", StartPage = 496, EndPage = 499 });
            sorahList.Add(new SorahList { Sorah = "الجاثية", StartPage = 499, EndPage = 502 });
            sorahList.Add(new SorahList { Sorah = "الأحقاف", StartPage = 502, EndPage = 507 });
            sorahList.Add(new SorahList { Sorah = "محمد", StartPage = 507, EndPage = 511 });
            sorahList.Add(new SorahList { Sorah = "الفتح", StartPage = 511, EndPage = 515 });
            sorahList.Add(new SorahList { Sorah = "الحجرات", StartPage = 515, EndPage = 518 });
            sorahList.Add(new SorahList { Sorah = "ق", StartPage = 518, EndPage = 520 });
            sorahList.Add(new SorahList { Sorah = "الذاريات", StartPage = 520, EndPage = 523 });
            sorahList.Add(new SorahList { Sorah = "الطور", StartPage = 523, EndPage = 526 });
            sorahList.Add(new SorahList { Sorah = "النجم", StartPage = 526, EndPage = 528 });
            sorahList.Add(new SorahList { Sorah = "القمر", StartPage = 528, EndPage = 531 });
            sorahList.Add(new SorahList { Sorah = "الرحمن", StartPage = 531, EndPage = 534 });
            sorahList.Add(new SorahList { Sorah = "الواقعة", StartPage = 534, EndPage = 537 });
            sorahList.Add(new SorahList { Sorah = "الحديد", StartPage = 537, EndPage = 542 });
            sorahList.Add(new SorahList { Sorah = "المجادلة", StartPage = 542, EndPage = 545 });
            sorahList.Add(new SorahList { Sorah = "الحشر", StartPage = 545, EndPage = 549 });
            sorahList.Add(new SorahList { Sorah = "الممتحنة", StartPage = 549, EndPage = 551 });
            sorahList.Add(new SorahList { Sorah = "الصف", StartPage = 551, EndPage = 553 });
            sorahList.Add(new SorahList { Sorah = "الجمعة", StartPage = 553, EndPage = 554 });
            sorahList.Add(new SorahList { Sorah = "المنافقون", StartPage = 554, EndPage = 556 });
            sorahList.Add(new SorahList { Sorah = "التغابن", StartPage = 556, EndPage = 558 });
            sorahList.Add(new SorahList { Sorah = "الطلاق", StartPage = 558, EndPage = 560 });
            sorahList.Add(new SorahList { Sorah = "التحريم", StartPage = 560, EndPage = 562 });
            sorahList.Add(new SorahList { Sorah = "الملك", StartPage = 562, EndPage = 564 });
            sorahList.Add(new SorahList { Sorah = "القلم", StartPage = 564, EndPage = 566 });
            sorahList.Add(new SorahList { Sorah = "الحاقة", StartPage = 566, EndPage = 568 });
            sorahList.Add(new SorahList { Sorah = "المعارج", StartPage = 568, EndPage = 570 });
            sorahList.Add(new SorahList { Sorah = "نوح", StartPage = 570, EndPage = 572 });
            sorahList.Add(new SorahList { Sorah = "الجن", StartPage = 572, EndPage = 574 });
            sorahList.Add(new SorahList { Sorah = "المزمل", StartPage = 574, EndPage = 575 });
            sorahList.Add(new SorahList { Sorah = "المدثر", StartPage = 575, EndPage = 577 });
            sorahList.Add(new SorahList { Sorah = "القيامة", StartPage = 577, EndPage = 578 });
            sorahList.Add(new SorahList { Sorah = "الإنسان", StartPage = 578, EndPage = 580 });
            sorahList.Add(new SorahList { Sorah = "المرسلات", StartPage = 580, EndPage = 582 });
            sorahList.Add(new SorahList { Sorah = "النبأ", StartPage = 582, EndPage = 583 });
            sorahList.Add(new SorahList { Sorah = "النازعات", StartPage = 583, EndPage = 585 });
            sorahList.Add(new SorahList { Sorah = "عبس", StartPage = 585, EndPage = 586 });
            sorahList.Add(new SorahList { Sorah = "التكوير", StartPage = 586, EndPage = 587 });
            sorahList.Add(new SorahList { Sorah = "الانفطار", StartPage = 587, EndPage = 587 });
            sorahList.Add(new SorahList { Sorah = "المطففين", StartPage = 587, EndPage = 589 });
            sorahList.Add(new SorahList { Sorah = "الإنشقاق", StartPage = 589, EndPage = 590 });
            sorahList.Add(new SorahList { Sorah = "البروج", StartPage = 590, EndPage = 591 });
            sorahList.Add(new SorahList { Sorah = "الطارق", StartPage = 591, EndPage = 591 });
            sorahList.Add(new SorahList { Sorah = "الأعلى", StartPage = 591, EndPage = 592 });
            sorahList.Add(new SorahList { Sorah = "الغاشية", StartPage = 592, EndPage = 593 });
            sorahList.Add(new SorahList { Sorah = "الفجر", StartPage = 593, EndPage = 594 });
            sorahList.Add(new SorahList { Sorah = "البلد", StartPage = 594, EndPage = 595 });
            sorahList.Add(new SorahList { Sorah = "الشمس", StartPage = 595, EndPage = 595 });
            sorahList.Add(new SorahList { Sorah = "الليل", StartPage = 595, EndPage = 596 });
            sorahList.Add(new SorahList { Sorah = "الضحى", StartPage = 596, EndPage = 596 });
            sorahList.Add(new SorahList { Sorah = "الشرح", StartPage = 596, EndPage = 597 });
            sorahList.Add(new SorahList { Sorah = "التين", StartPage = 597, EndPage = 597 });
            sorahList.Add(new SorahList { Sorah = "العلق", StartPage = 597, EndPage = 598 });
            sorahList.Add(new SorahList { Sorah = "القدر", StartPage = 598, EndPage = 598 });
            sorahList.Add(new SorahList { Sorah = "البينة", StartPage = 598, EndPage = 599 });
            sorahList.Add(new SorahList { Sorah = "الزلزلة", StartPage = 599, EndPage = 599 });
            sorahList.Add(new SorahList { Sorah = "العاديات", StartPage = 599, EndPage = 600 });
            sorahList.Add(new SorahList { Sorah = "القارعة", StartPage = 600, EndPage = 600 });
            sorahList.Add(new SorahList { Sorah = "التكاثر", StartPage = 600, EndPage = 601 });
            sorahList.Add(new SorahList { Sorah = "العصر", StartPage = 601, EndPage = 601 });
            sorahList.Add(new SorahList { Sorah = "الهمزة", StartPage = 601, EndPage = 601 });
            sorahList.Add(new SorahList { Sorah = "الفيل", StartPage = 601, EndPage = 602 });
            sorahList.Add(new SorahList { Sorah = "قريش", StartPage = 602, EndPage = 602 });
            sorahList.Add(new SorahList { Sorah = "الماعون", StartPage = 602, EndPage = 602 });
            sorahList.Add(new SorahList { Sorah = "الكوثر", StartPage = 602, EndPage = 603 });
            sorahList.Add(new SorahList { Sorah = "الكافرون", StartPage = 603, EndPage = 603 });
            sorahList.Add(new SorahList { Sorah = "النصر", StartPage = 603, EndPage = 603 });
            sorahList.Add(new SorahList { Sorah = "المسد", StartPage = 603, EndPage = 604 });
            sorahList.Add(new SorahList { Sorah = "الإخلاص", StartPage = 604, EndPage = 604 });
            sorahList.Add(new SorahList { Sorah = "الفلق", StartPage = 604, EndPage = 604 });
            sorahList.Add(new SorahList { Sorah = "الناس", StartPage = 604, EndPage = 604 });

            // The whole list is handed over in one call, and only when sura 1 was missing, so the
            // rows are not duplicated.
            App.Database.SaveSorahs(sorahList);
        }

        /// <summary>
        /// Writes the 30 parts with page ranges that do not overlap. Each part starts on the page
        /// after the previous one ends, for example 21 and then 22, and the last part ends on 604,
        /// the same final page as the sura list.
        /// </summary>
        void CreateAllParts()
        {
            List<PartList> partList = new List<PartList>();
            partList.Add(new PartList { Part = "الجزء الاول", StartPage = 1, EndPage = 21 });
            partList.Add(new PartList { Part = "الجزء الثاني", StartPage = 22, EndPage = 41 });
            partList.Add(new PartList { Part = "الجزء الثالث", StartPage = 42, EndPage = 61 });
            partList.Add(new PartList { Part = "الجزء الرابع", StartPage = 62, EndPage = 81 });
            partList.Add(new PartList { Part = "الجزء الخامس", StartPage = 82, EndPage = 101 });
            partList.Add(new PartList { Part = "الجزء السادس", StartPage = 102, EndPage = 120 });
            partList.Add(new PartList { Part = "الجزء السابع", StartPage = 121, EndPage = 141 });
            partList.Add(new PartList { Part = "الجزء الثامن", StartPage = 142, EndPage = 161 });
            partList.Add(new PartList { Part = "الجزء التاسع", StartPage = 162, EndPage = 181 });
            partList.Add(new PartList { Part = "الجزء العاشر", StartPage = 182, EndPage = 200 });
            partList.Add(new PartList { Part = "الجزء الحادي عشر", StartPage = 201, EndPage = 221 });
            partList.Add(new PartList { Part = "الجزء الثاني عشر", StartPage = 222, EndPage = 241 });
            partList.Add(new PartList { Part = "الجزء الثالث عشر", StartPage = 242, EndPage = 261 });
            partList.Add(new PartList { Part = "الجزء الرابع عشر", StartPage = 262, EndPage = 281 });
            partList.Add(new PartList { Part = "الجزء الخامس عشر", StartPage = 282, EndPage = 301 });
            partList.Add(new PartList { Part = "الجزء السادس عشر", StartPage = 302, EndPage = 321 });
            partList.Add(new PartList { Part = "الجزء السابع عشر", StartPage = 322, EndPage = 341 });
            partList.Add(new PartList { Part = "الجزء الثامن عشر", StartPage = 342, EndPage = 361 });
            partList.Add(new PartList { Part = "الجزء التاسع عشر", StartPage = 362, EndPage = 381 });
            partList.Add(new PartList { Part = "الجزء العشرون", StartPage = 382, EndPage = 401 });
            partList.Add(new PartList { Part = "الجزء الواحد والعشرون", StartPage = 402, EndPage = 421 });
            partList.Add(new PartList { Part = "الجزء الثاني والعشرون", StartPage = 422, EndPage = 441 });
            partList.Add(new PartList { Part = "الجزء الثالث والعشرون", StartPage = 442, EndPage = 461 });
            partList.Add(new PartList { Part = "الجزء الرابع والعشرون", StartPage = 462, EndPage = 481 });
            partList.Add(new PartList { Part = "الجزء الخامس والعشرون", StartPage = 482, EndPage = 501 });
            partList.Add(new PartList { Part = "الجزء السادس والعشرون", StartPage = 502, EndPage = 521 });
            partList.Add(new PartList { Part = "الجزء السابع والعشرون", StartPage = 522, EndPage = 541 });
            partList.Add(new PartList { Part = "الجزء الثامن والعشرون", StartPage = 542, EndPage = 561 });
            partList.Add(new PartList { Part = "الجزء التاسع والعشرون", StartPage = 562, EndPage = 581 });
            partList.Add(new PartList { Part = "الجزء الثلاثون", StartPage = 582, EndPage = 604 });

            // Called only when GetPartLists returns an empty list, so the rows are written once.
            App.Database.SaveParts(partList);
        }


        /// <summary>
        /// The lifecycle hooks are empty: nothing is saved on sleep or reloaded on resume, and all
        /// state setup happens in the constructor.
        /// </summary>
        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        /// <summary>
        /// Opens the database on the first read and returns the same instance afterwards. The file
        /// lives in the per-user local application data folder, so it stays in place across app
        /// restarts.
        /// </summary>
        public static AppDatabase Database
        {
            get
            {
                if (database == null)
                {
                    database = new AppDatabase(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QuranLifeAppNewDB.db3"));
                }
                return database;
            }
        }

        /// <summary>
        /// Shared client for the cloud profile. Both the constructor and its background task use
        /// this one instance.
        /// </summary>
        public static FirebaseHelper firebaseHelper = new FirebaseHelper();
        /// <summary>
        /// Starts true on every launch. It is not read or changed anywhere in this class.
        /// </summary>
        public static bool IsListenEnabled = true;
    }
}
