/*
 * Drives the reading page with scripted swipes and pinches and checks, step by step, the page
 * number and zoom each command left on screen. Steps splits a run so that index k holds what the
 * k-th command showed and index 0 holds the start.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace QuranLife.Tests
{
    /// <summary>Swipe and pinch on the reading page, through the Android renderer of its ZoomScrollView.</summary>
    public class ReadingGestureTests
    {
        [Fact]
        public void SwipingTurnsPagesWithinTheBookAndTheBookmarkFollows()
        {
            string data = DataFolder.NewFolder();
            var s = Device.Steps(Device.Run(data,
                "tap image2.png\ntap lblBookmarks\ntap افتراضي\nswipe scrollview right\nswipe scrollview right\nswipe scrollview left\nback\nback\ntap image1.png\ntap الناس\nswipe scrollview right\nswipe scrollview left"));
            // After opening the default bookmark at page 1, each swipe right moves one page on and
            // a swipe left moves one page back, giving 1, 2, 3, 2.
            string[] pages = { "1", "2", "3", "2" };
            for (int i = 0; i < pages.Length; i++)
                Assert.Contains("lblPageNumber Label: " + pages[i] + "\n", s[3 + i].Page);
            // Swiping right on page 604, the last page, stays there, and swiping left then gives
            // 603.
            Assert.Contains("lblPageNumber Label: 604\n", s[11].Page);
            Assert.Contains("lblPageNumber Label: 603\n", s[12].Page);
            // The bookmark that opened the page moves with the swipes, so it ends at page 2, the
            // last page reached from it.
            Assert.Equal("2", Assert.Single(Device.Database(data).GetBookmarks()).BookmarkPosition);

            // On page 1 a swipe left does nothing.
            var start = Device.Steps(Device.Run(DataFolder.NewFolder(), "tap image1.png\ntap الفاتحة\nswipe scrollview left"));
            Assert.Contains("lblPageNumber Label: 1\n", start[3].Page);
        }

        [Fact]
        public void PinchingZoomsThePageWithinItsLimitsAndTheSideButtonsStayTappable()
        {
            var s = Device.Steps(Device.Run(DataFolder.NewFolder(), "tap image1.png\ntap البقرة\npinch scrollview 2\ntap btntallNext\ntap btntallBack\npinch scrollview 10\npinch scrollview 0.01"));
            // Each pinch factor multiplies the zoom, which is clamped to the range 1 to 3. The
            // zoom starts at 1, pinch 2 gives 2, the two side-button taps keep 2, pinch 10 stops
            // at 3 and pinch 0.01 stops at 1.
            string[] zooms = { "1", "2", "2", "2", "3", "1" };
            for (int i = 0; i < zooms.Length; i++)
            {
                var zoom = Regex.Match(s[2 + i].Page, "scrollview ZoomScrollView: zoom ([0-9.]+), real zoom ([0-9.]+),");
                Assert.Equal(zooms[i], zoom.Groups[1].Value);
                // What the ZoomLayout zooms is the page content itself, drawn at the engine's real zoom.
                Assert.Contains("relContainer RelativeLayout: drawn at scale " + zoom.Groups[2].Value + ",", s[2 + i].Page);
            }
            // The side buttons still turn pages while zoomed, from page 2 of this sorah to 3 and
            // back to 2.
            Assert.Contains("lblPageNumber Label: 3\n", s[4].Page);
            Assert.Contains("lblPageNumber Label: 2\n", s[5].Page);
        }
    }
}
