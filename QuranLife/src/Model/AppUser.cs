/*
 * Per-device user settings keyed by Oid in SQLite. ReferralCount is not stored with the other
 * fields: it is fetched from the database on first read and then kept in memory.
 */
using SQLite;
using Xamarin.Forms;
using QuranLife.Util;

namespace QuranLife.Model
{
    public class AppUser
    {
        [PrimaryKey]
        public string Oid { get; set; }
        public string Frame { get; set; }
        public int Reader { get; set; }
        public string Background { get; set; }
        public bool NightMode { get; set; }

        /// <summary>
        /// A value of -1 means no fetch has happened yet. Any other value is returned without
        /// asking the database again.
        /// </summary>
        private int _LocalReferralcount = -1;
        public int ReferralCount { 
            get {
                if (_LocalReferralcount == -1)
                {
                    // This blocks on a network read, and DeviceID must already be set because it
                    // selects the record.
                    FirebaseHelper firebaseHelper = new FirebaseHelper();
                    AppUserRefferalCount appUserRefferalCount = firebaseHelper.GetAppUserReferralCount(this.DeviceID);
                    if (appUserRefferalCount != null)
                    {
                        this._LocalReferralcount = appUserRefferalCount.ReferralCount;
                        return this._LocalReferralcount;
                    }
                    else
                    {
                        // A missing record or a failed read both cache 0, so the database is never
                        // asked again for this instance.
                        this._LocalReferralcount = 0;
                        return this._LocalReferralcount;
                    }
                }
                else  return this._LocalReferralcount;
            }
        }

        public string DeviceID { get; set; }
    }
}
