/*
 * Checks app behaviour inside the one phone that PhoneFixture starts once and shares through the
 * "phone" collection. Tests drive it with Phone.Run commands, read Xamarin.Forms state on the main
 * thread through OnMainThread, and assert on the lines the phone showed outside the page. Each
 * test starts on the main page with the buffer of earlier lines emptied.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using QuranLife.Util;
using Xamarin.Forms;
using Xunit;

namespace QuranLife.Tests
{
    /// <summary>Jobs checked inside a phone started through MainActivity in this process.</summary>
    [Collection("phone")]
    public class PhoneTests
    {
        readonly PhoneFixture fixture;

        /// <summary>
        /// xUnit runs this constructor before each test. Home and TakeLines keep one test's page
        /// and lines from leaking into the next.
        /// </summary>
        public PhoneTests(PhoneFixture fixture)
        {
            this.fixture = fixture;
            fixture.Home();
            fixture.TakeLines();
        }

        [Fact]
        public void EachCardOpensItsPageAndASecondTapWhileOneOpensIsIgnored()
        {
            var phone = fixture.Phone;
            // The card is tapped twice in one Run. A stack of 2 (the main page plus one) shows the
            // second tap pushed nothing.
            Assert.StartsWith("page QuranLife.ReadList", phone.Run("tap image1.png", "tap image1.png"));
            Assert.Equal(2, phone.OnMainThread(() => Application.Current.MainPage.Navigation.NavigationStack.Count));
            phone.Run("back");
            Assert.StartsWith("page QuranLife.Bookmarks", phone.Run("tap image2.png"));
            phone.Run("back");
            Assert.StartsWith("page QuranLife.Preferances", phone.Run("tap image3.png"));
        }

        /// <summary>
        /// Each row gives a page, the sorah name and the part name expected for it, from the first
        /// page up to the last, 604.
        /// </summary>
        [Theory]
        [InlineData(1, "الفاتحة", "الجزء الاول")]
        [InlineData(2, "البقرة", "الجزء الاول")]
        [InlineData(50, "آل عمران", "الجزء الثالث")]
        [InlineData(587, "المطففين", "الجزء الثلاثون")]
        [InlineData(591, "الأعلى", "الجزء الثلاثون")]
        [InlineData(604, "الإخلاص", "الجزء الثلاثون")]
        public void PagesFindTheirSorahAndPartOnTheSeededLists(int page, string sorah, string part)
        {
            // App.Database is the database of the phone the fixture started, with its seeded
            // lists.
            Assert.Equal(sorah, App.Database.GetSorah(page).Sorah);
            Assert.Equal(part, App.Database.GetPart(page).Part);
        }

        /// <summary>
        /// The continuation never reads the task's exception, so the fault stays unobserved.
        /// NoInlining keeps the faulted task out of the test method's frame, so it can be
        /// collected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void LoseAFailingTask() => Task.Run(() => throw new InvalidOperationException("lost task")).ContinueWith(t => { }).Wait();

        [Fact]
        public void AnUnobservedExceptionIsRecordedAndSentThroughCrashlytics()
        {
            LoseAFailingTask();
            // The unobserved-task event fires only when the faulted task is finalized. So each
            // round sleeps 100 ms and forces a collection and pending finalizers, and the round
            // with i at 49 fails after about five seconds.
            for (int i = 0; i < 50 && !fixture.TakeLines().Any(l => l.StartsWith("crash report sent") && l.Contains("lost task")); i++)
            {
                Assert.True(i < 49, "no crash report was sent");
                Thread.Sleep(100);
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            // Reflection reaches the activity's private static handler and calls it directly,
            // because a real unhandled exception would end the test process.
            var unhandled = fixture.Phone.Activity.GetType().GetMethod("CurrentDomainOnUnhandledException", BindingFlags.NonPublic | BindingFlags.Static);
            unhandled.Invoke(null, new object[] { AppDomain.CurrentDomain, new UnhandledExceptionEventArgs(new InvalidOperationException("lost handler"), true) });
            Assert.Contains(fixture.TakeLines(), l => l.StartsWith("crash report sent") && l.Contains("InvalidOperationException: lost handler"));
        }

        [Fact]
        public void SharingKeepsTheMainThreadRunningWhileTheLinksApiAnswers()
        {
            // Port 0 lets the system pick a free port. It is released again so the HttpListener
            // can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            using (var links = new HttpListener())
            {
                links.Prefixes.Add(address);
                links.Start();
                // This task answers the one links request. Before replying, it posts to the main
                // looper and waits up to 5 s. If the main thread is blocked waiting for the reply,
                // the post cannot run and the task returns false.
                var ranMeanwhile = Task.Run(() =>
                {
                    var context = links.GetContext();
                    var ran = new ManualResetEventSlim();
                    new global::Android.OS.Handler(global::Android.OS.Looper.MainLooper).Post(ran.Set);
                    bool running = ran.Wait(5000);
                    var body = Encoding.UTF8.GetBytes("{\"shortLink\":\"https://links.example/slow\"}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                    return running;
                });
                // image3.png opens the preferences page, which holds btnShareApp.
                fixture.Phone.Run("tap image3.png");
                // The links address is set only around the tap and cleared in finally, so no later
                // share goes to this listener.
                Environment.SetEnvironmentVariable("SHORT_LINKS_API", address);
                try
                {
                    fixture.Phone.Run("tap btnShareApp");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("SHORT_LINKS_API", null);
                }
                Assert.True(ranMeanwhile.Result, "the main thread stood still while the links API answered");
                // The share sheet is expected to show the shortLink from the listener's JSON
                // reply.
                Assert.Contains("share sheet: https://links.example/slow", fixture.TakeLines());
            }
        }

        [Fact]
        public void TheDownloaderSavesAFileUnderTheAppDataAndReportsFailures()
        {
            // The source file sits in a new folder and is fetched through its file URI.
            string source = Path.Combine(DataFolder.NewFolder(), "page.txt");
            File.WriteAllText(source, "page");
            var downloader = fixture.Phone.OnMainThread(() => DependencyService.Get<IDownloader>());
            // The download event may be raised on another thread, so its FileSaved flags go into a
            // blocking collection. TryTake waits up to 10 s for each one.
            var results = new System.Collections.Concurrent.BlockingCollection<bool>();
            downloader.OnFileDownloaded += (s, e) => results.Add(e.FileSaved);

            downloader.DownloadFile(new Uri(source).AbsoluteUri, "Readers", "page.txt");
            Assert.True(results.TryTake(out bool saved, 10000) && saved);
            Assert.True(downloader.FileExist("page.txt", "Readers"));
            Assert.Equal(Path.Combine(downloader.DownloadPath("Readers"), "page.txt"), downloader.GetFilePath("page.txt", "Readers"));
            Assert.Equal("page", File.ReadAllText(downloader.GetFilePath("page.txt", "Readers")));
            // The download folder must lie under LocalApplicationData, which DataFolder points at
            // a temporary folder.
            Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), downloader.DownloadPath("Readers"));

            // A missing source is expected to raise the event with FileSaved false rather than
            // throw.
            downloader.DownloadFile(new Uri(source + ".missing").AbsoluteUri, "Readers", "missing.txt");
            Assert.True(results.TryTake(out bool failed, 10000));
            Assert.False(failed);
        }

        [Fact]
        public void OpeningAComboBoxPlacesItsPopupAtTheBox()
        {
            var phone = fixture.Phone;
            phone.Run("tap image3.png");
            phone.Run("choose cboBackground زخرفة مزهرة");
            var location = phone.OnMainThread(() =>
            {
                // The root is a NavigationPage, and its CurrentPage is the preferences page opened
                // above.
                var page = (ContentPage)((NavigationPage)Application.Current.MainPage).CurrentPage;
                var renderer = Xamarin.Forms.Platform.Android.Platform.GetRenderer(page.FindByName<VisualElement>("cboBackground"));
                var at = new int[2];
                ((global::Android.Views.ViewGroup)renderer.View).GetChildAt(0).GetLocationOnScreen(at);
                return at;
            });
            // The popup line must report the same x and y the child view has on screen.
            Assert.Contains("popup shown at Top, Start x=" + location[0] + " y=" + location[1], fixture.TakeLines());
        }

        [Fact]
        public void Page1ShowsPage115()
        {
            // Page1 is pushed on the main thread, where Xamarin.Forms navigation has to run.
            fixture.Phone.OnMainThread(() => Application.Current.MainPage.Navigation.PushAsync(new Page1()));
            // The screen dump is expected to list the background image set to page 115's resource.
            Assert.Contains("ImgBackground Image: QuranLife.Resources.Images.Pages.p115.gif", fixture.Phone.Run("screen"));
        }
    }
}
