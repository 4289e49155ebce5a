/*
 * Referral counter for one device, keyed by its device ID in SQLite.
 */
using SQLite;
using Xamarin.Forms;

namespace QuranLife.Model
{
    public class AppUserRefferalCount
    {
        [PrimaryKey]
        public string DeviceID { get; set; }
        public int ReferralCount { get; set; }
    }
}
