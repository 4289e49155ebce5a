/*
 * Reads and writes app records in a Firebase Realtime Database through one client per instance:
 * per-device user and referral-count records, shared app options, and a reader list. Every read
 * blocks on .Result and every update blocks on Wait, so the caller's thread waits for the network.
 * The posting Add methods are async void, so they return before their post completes. Exceptions
 * are caught everywhere: reads return null and writes do nothing. An update overwrites the child
 * whose stored DeviceID matches, so that record must first be created with the matching Add
 * method.
 */
using Firebase.Database;
using Firebase.Database.Query;
using QuranLife.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QuranLife.Util
{
    public class FirebaseHelper
    {
        /// <summary>
        /// Every method on this instance shares this one client, and each request gets its auth
        /// token from the factory.
        /// </summary>
        FirebaseClient firebase = new FirebaseClient("https://app-database.example/", new FirebaseOptions
        {
            AuthTokenAsyncFactory = () => Task.FromResult("YOUR_FIREBASE_AUTH_TOKEN")
        });

        public async void AddLog(Applog appLog)
        {
        }

        public List<AppUser> GetAllAppUsers(string deviceId)
        {
            try
            {
                // Each child record under AppUsers/deviceId becomes one fresh copy. The get-only
                // ReferralCount is not copied, so each copy starts uncached.
                return (from item in firebase
                        .Child("AppUsers")
                      .Child(deviceId)
                      .OnceAsync<AppUser>().Result
                        select new AppUser
                        {
                            Background = item.Object.Background,
                            DeviceID = item.Object.DeviceID,
                            Frame = item.Object.Frame,
                            NightMode = item.Object.NightMode,
                            Oid = item.Object.Oid,
                            Reader = item.Object.Reader
                        }).ToList();
            }
            catch
            {
                // Any failure, including a network error surfacing through .Result, becomes null
                // rather than an empty list.
                return null;
            }
        }

        public AppUser GetAppUser(string deviceId)
        {
            try
            {
                // The device node is read and copied as in GetAllAppUsers, and then the copies are
                // filtered on the DeviceID inside each record. For example, if AppUsers/abc holds
                // one record with DeviceID "abc", that record is returned; if none match, the
                // result is null.
                return (from a in (from item in firebase
                                              .Child("AppUsers")
                                              .Child(deviceId)
                                              .OnceAsync<AppUser>().Result
                                              select new AppUser
                                              {
                                                  Background = item.Object.Background,
                                                  DeviceID = item.Object.DeviceID,
                                                  Frame = item.Object.Frame,
                                                  NightMode = item.Object.NightMode,
                                                  Oid = item.Object.Oid,
                                                  Reader = item.Object.Reader
                                              }).ToList()
                                   where a.DeviceID == deviceId
                                   select a).FirstOrDefault<AppUser>();
            }
            catch
            {
                return null;
            }
        }

        public void UpdateAppUser(string deviceID, AppUser appUser)
        {
            try
            {
                // The raw FirebaseObject is kept here because its Key names the child to
                // overwrite. Only the first child with a matching DeviceID is chosen.
                FirebaseObject<AppUser> appUserFirebase = (from a in firebase
                                                            .Child("AppUsers")
                                                            .Child(deviceID)
                                                            .OnceAsync<AppUser>().Result
                                                           where a.Object.DeviceID == deviceID
                                                           select a).FirstOrDefault<FirebaseObject<AppUser>>();
                // If nothing matched, appUserFirebase is null and reading Key throws. The catch
                // below then leaves the database unchanged.
                firebase.Child("AppUsers")
                    .Child(deviceID)
                    .Child(appUserFirebase.Key)
                    .PutAsync(new AppUser()
                    {
                        Background = appUser.Background,
                        DeviceID = appUser.DeviceID,
                        Frame = appUser.Frame,
                        NightMode = appUser.NightMode,
                        Oid = appUser.DeviceID,
                        Reader = appUser.Reader,

                    }).Wait();
            }
            catch
            {
            }
        }

        public async void AddUser(AppUser appUser, string DeviceId)
        {
            try
            {
                // PostAsync adds a child under a generated key, so calling this twice leaves two
                // records for the device. GetAppUser and UpdateAppUser then act only on the first
                // one that matches.
                await firebase
                      .Child("AppUsers")
                      .Child(DeviceId)
                      .PostAsync(appUser);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same lookup as GetAppUser, run against the referral-count node. Null means no
        /// matching record or a failed read.
        /// </summary>
        public AppUserRefferalCount GetAppUserReferralCount(string deviceId)
        {
            try
            {
                // If several records in the node carry the same DeviceID, only the first match
                // counts.
                return (from a in (from item in firebase
                                              .Child("AppUsersReferralCount")
                                              .Child(deviceId)
                                              .OnceAsync<AppUserRefferalCount>().Result
                                                                               select new AppUserRefferalCount
                                                                               {
                                                                                   DeviceID = item.Object.DeviceID,
                                                                                   ReferralCount = item.Object.ReferralCount
                                                                               }).ToList()
                                   where a.DeviceID == deviceId
                                   select a).FirstOrDefault<AppUserRefferalCount>();
            }
            catch
            {
                return null;
            }
        }

        public void UpdateAppUserReferralCount(string deviceID, AppUserRefferalCount referralCount)
        {
            try
            {
                // This lookup and overwrite work like UpdateAppUser. A device with no counter
                // record yet hits a null Key, and the update is silently skipped.
                FirebaseObject<AppUserRefferalCount> referralCountFirebase = (from a in firebase
                                                            .Child("AppUsersReferralCount")
                                                            .Child(deviceID)
                                                            .OnceAsync<AppUserRefferalCount>().Result
                                                           where a.Object.DeviceID == deviceID
                                                           select a).FirstOrDefault<FirebaseObject<AppUserRefferalCount>>();
                // Only DeviceID and ReferralCount are written, and the whole child is replaced.
                // The cached AppUser.ReferralCount of a live instance does not change.
                firebase.Child("AppUsersReferralCount")
                    .Child(deviceID)
                    .Child(referralCountFirebase.Key)
                    .PutAsync(new AppUserRefferalCount()
                    {
                        DeviceID = referralCount.DeviceID,
                        ReferralCount = referralCount.ReferralCount

                    }).Wait();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each call adds a separate record, so call it only when GetAppUserReferralCount
        /// returns null.
        /// </summary>
        public async void AddUserReferralCount(AppUserRefferalCount referralCount, string DeviceId)
        {
            try
            {
                // Failures are swallowed, and as an async void method the caller cannot tell
                // whether the post succeeded.
                await firebase
                      .Child("AppUsersReferralCount")
                      .Child(DeviceId)
                      .PostAsync(referralCount);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Posts under the shared "Default" node. GetAppOptions uses only the first record
        /// returned, so extra posts may never be read.
        /// </summary>
        public async void AddAppOptions(AppOptions appOptions)
        {
            try
            {
                // A generated key is used, so each call adds a record rather than replacing one.
                await firebase
                      .Child("AppOptions")
                      .Child("Default")
                      .PostAsync(appOptions);
            }
            catch
            {
            }
        }

        public AppOptions GetAppOptions()
        {
            try
            {
               // Only the first child under Default is copied. AutoNum is not copied, so it stays
               // 0. No stored options gives null, the same result as a failed read.
               return (from item in firebase
                       .Child("AppOptions")
                       .Child("Default")
                       .OnceAsync<AppOptions>().Result
                       select new AppOptions
                       {
                           UseFirebaseFileSystem = item.Object.UseFirebaseFileSystem,
                           ReadersBaseUrl = item.Object.ReadersBaseUrl,
                           ReaderPrefix = item.Object.ReaderPrefix,
                           Separator = item.Object.Separator
                       }).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Stores a reader under Quran/Readers with a generated key. The reader's AutoNum must be
        /// above zero for GetAllReaders to list it.
        /// </summary>
        public async void AddReader(Reader reader)
        {
            try
            {
                // Failures are swallowed, and the caller cannot await completion.
                await firebase
                      .Child("Quran")
                      .Child("Readers")
                      .PostAsync(reader);
            }
            catch
            {
            }
        }

        public List<Reader> GetAllReaders()
        {
            try
            {
                // Each child under Quran/Readers is copied field by field. Records with AutoNum of
                // 0 or below are then dropped, so a reader posted without a positive AutoNum never
                // appears.
                return (from a in (from item in firebase
                                            .Child("Quran")
                                            .Child("Readers")
                                            .OnceAsync<Reader>().Result
                                            select new Reader
                                            {
                                                AutoNum = item.Object.AutoNum,
                                                EnglishName = item.Object.EnglishName,
                                                ReaderName = item.Object.ReaderName,
                                                ReaderPath = item.Object.ReaderPath
                                            }).ToList()
                        where a.AutoNum > 0
                        select a).ToList<Reader>();
            }
            catch
            {
                // Null here means a failed read, which callers must tell apart from an empty list.
                return null;
            }
        }
    }
}
