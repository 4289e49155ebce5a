/*
 * Checks FirebaseHelper's records for users, referral counts, options and readers by adding,
 * updating and reading them back. Each test instance takes a new GUID as its device id, so records
 * left by other tests or runs do not match lookups by that id. Reader names get a GUID prefix for
 * the same reason.
 */
using System;
using QuranLife.Model;
using QuranLife.Util;
using Xunit;

namespace QuranLife.Tests
{
    /// <summary>The cloud helper against the database stand-in; each test uses its own device ids.</summary>
    public class FirebaseHelperTests
    {
        readonly FirebaseHelper helper = new FirebaseHelper();
        readonly string device = Guid.NewGuid().ToString("N");

        [Fact]
        public void UsersAreFoundByDeviceIdAndUpdatedInPlace()
        {
            // Before any add, the lookup gives null. Updating an id that has no record then adds
            // nothing, so the list for that id stays empty.
            Assert.Null(helper.GetAppUser(device));
            helper.UpdateAppUser(device, new AppUser { DeviceID = device, Frame = "Frame2" });
            Assert.Empty(helper.GetAllAppUsers(device));

            // This record is added under the device id but carries another DeviceID. The lookup by
            // device id is expected to miss it, so lookups go by the record's own DeviceID.
            helper.AddUser(new AppUser { Oid = "o", DeviceID = "someone else" }, device);
            Assert.Null(helper.GetAppUser(device));

            helper.AddUser(new AppUser { Oid = "o", DeviceID = device, Frame = "Frame1" }, device);
            helper.UpdateAppUser(device, new AppUser { DeviceID = device, Frame = "Frame3" });
            // After the update the record has Frame3, and its Oid is expected to equal the device
            // id rather than "o".
            var user = helper.GetAppUser(device);
            Assert.Equal("Frame3", user.Frame);
            Assert.Equal(device, user.Oid);
            // The list counts both records added with this device id as the second argument,
            // including the one with the other DeviceID.
            Assert.Equal(2, helper.GetAllAppUsers(device).Count);
        }

        [Fact]
        public void ReferralCountsAreAddedReadAndUpdated()
        {
            // As with users, updating a count that was never added leaves no record.
            Assert.Null(helper.GetAppUserReferralCount(device));
            helper.UpdateAppUserReferralCount(device, new AppUserRefferalCount { DeviceID = device, ReferralCount = 5 });
            Assert.Null(helper.GetAppUserReferralCount(device));

            helper.AddUserReferralCount(new AppUserRefferalCount { DeviceID = device, ReferralCount = 1 }, device);
            helper.UpdateAppUserReferralCount(device, new AppUserRefferalCount { DeviceID = device, ReferralCount = 3 });
            Assert.Equal(3, helper.GetAppUserReferralCount(device).ReferralCount);
            // An AppUser built with only the device id is expected to report the stored count of
            // 3, so the property reads the referral record.
            Assert.Equal(3, new AppUser { DeviceID = device }.ReferralCount);
        }

        [Fact]
        public void OptionsAndReadersAreReadBack()
        {
            helper.AddAppOptions(new AppOptions { Separator = "%2F", ReaderPrefix = "?alt=media", AutoNum = 4 });
            var options = helper.GetAppOptions();
            Assert.Equal("%2F", options.Separator);
            // The options come back with AutoNum 0 even though 4 was given.
            Assert.Equal(0, options.AutoNum);

            string name = Guid.NewGuid().ToString("N");
            helper.AddReader(new Reader { AutoNum = 0, ReaderName = name + "0" });
            helper.AddReader(new Reader { AutoNum = 2, ReaderName = name + "2" });
            // The GUID prefix keeps only this test's readers. Only the one added with AutoNum 2 is
            // expected to be returned.
            var readers = helper.GetAllReaders().FindAll(r => r.ReaderName.StartsWith(name));
            Assert.Equal(name + "2", Assert.Single(readers).ReaderName);
        }
    }
}
