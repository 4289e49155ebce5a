// Stand-in for the MarcTron AdMob banner view: plain, it shows no ad.
using Xamarin.Forms;

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : View
    {
        public string AdsId { get; set; }
        public bool PersonalizedAds { get; set; }
    }
}
