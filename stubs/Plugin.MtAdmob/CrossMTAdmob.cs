// Stand-in for the MarcTron AdMob plugin: plain, no ad network; it keeps the settings, marks an interstitial as
// loaded, and logs when one is shown.
using System.Collections.Generic;

namespace MarcTron.Plugin
{
    public interface IMTAdmob
    {
        bool UserPersonalizedAds { get; set; }
        bool UseRestrictedDataProcessing { get; set; }
        string AdsId { get; set; }
        List<string> TestDevices { get; set; }
        void LoadInterstitial(string adUnit);
        bool IsInterstitialLoaded();
        void ShowInterstitial();
    }

    public static class CrossMTAdmob
    {
        public static IMTAdmob Current { get; } = new MTAdmobImplementation();
    }

    class MTAdmobImplementation : IMTAdmob
    {
        string loadedAdUnit;

        public bool UserPersonalizedAds { get; set; }
        public bool UseRestrictedDataProcessing { get; set; }
        public string AdsId { get; set; }
        public List<string> TestDevices { get; set; }

        public void LoadInterstitial(string adUnit)
        {
            // Unlike the real plugin, which requests an ad over the network, this stub marks the
            // unit as loaded at once.
            loadedAdUnit = adUnit;
            Android.Util.Log.Info("MTAdmob", "interstitial loaded: " + adUnit);
        }

        public bool IsInterstitialLoaded() => loadedAdUnit != null;

        public void ShowInterstitial()
        {
            if (loadedAdUnit == null)
                return;
            Android.Util.Log.Info("MTAdmob", "interstitial shown: " + loadedAdUnit);
            loadedAdUnit = null;
        }
    }
}
