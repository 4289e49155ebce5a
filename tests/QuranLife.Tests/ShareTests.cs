/*
 * Checks that sharing the app shows a share sheet with a short invitation link, and that a second
 * share shows the same link. When the links API gives no answer, no sheet appears and the
 * preferences page keeps working.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace QuranLife.Tests
{
    public class ShareTests
    {
        [Fact]
        public void SharingShortensTheInvitationLinkAndASilentServerSharesNothing()
        {
            var s = Device.Steps(Device.Run(DataFolder.NewFolder(), "tap image3.png\ntap btnShareApp\ntap btnShareApp"));
            var link = Regex.Match(s[2].Shown, @"share sheet: (https://links\.example/\w{8})$", RegexOptions.Multiline).Groups[1].Value;
            Assert.NotEmpty(link);
            Assert.Contains("share sheet: " + link, s[3].Shown);

            // Nothing answers at port 9 on the loopback address, so no short link comes back.
            var down = Device.Steps(Device.RunWithLinksApi(DataFolder.NewFolder(), "tap image3.png\ntap btnShareApp\ntap btnBack", "http://127.0.0.1:9/v1/shortLinks"));
            Assert.DoesNotContain("share sheet", down[2].Shown);
            Assert.StartsWith("page QuranLife.Preferances", down[2].Page);
            Assert.StartsWith("page QuranLife.MainPage", down[3].Page);
        }
    }
}
