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
            string[] pages = { "1", "2", "3", "2" };
            for (int i = 0; i < pages.Length; i++)
                Assert.Contains("lblPageNumber Label: " + pages[i] + "\n", s[3 + i].Page);
            Assert.Contains("lblPageNumber Label: 604\n", s[11].Page);
            Assert.Contains("lblPageNumber Label: 603\n", s[12].Page);
            Assert.Equal("2", Assert.Single(Device.Database(data).GetBookmarks()).BookmarkPosition);

            var start = Device.Steps(Device.Run(DataFolder.NewFolder(), "tap image1.png\ntap الفاتحة\nswipe scrollview left"));
            Assert.Contains("lblPageNumber Label: 1\n", start[3].Page);
        }

        [Fact]
        public void PinchingZoomsThePageWithinItsLimitsAndTheSideButtonsStayTappable()
        {
            var s = Device.Steps(Device.Run(DataFolder.NewFolder(), "tap image1.png\ntap البقرة\npinch scrollview 2\npinch scrollview 10\npinch scrollview 0.01\ntap btntallNext"));
            Assert.Contains("scrollview ZoomScrollView: zoom 1,", s[2].Page);
            Assert.Contains("scrollview ZoomScrollView: zoom 2,", s[3].Page);
            Assert.Contains("scrollview ZoomScrollView: zoom 3,", s[4].Page);
            Assert.Contains("scrollview ZoomScrollView: zoom 1,", s[5].Page);
            Assert.Contains("lblPageNumber Label: 3\n", s[6].Page);
        }
    }
}
