/*
 * Supplies the Android implementation of the shared IDeviceInfo dependency, registered with the
 * Xamarin.Forms DependencyService through the assembly attribute. It takes a device identifier
 * from the hardware serial, or from the secure Android ID when there is no usable serial. It puts
 * that identifier into a Firebase dynamic invitation link. It also writes log text to the Android
 * error log under a fixed tag.
 */
using System;
using System.Text;
using Android.App;
using Android.OS;
using Android.Provider;
using Firebase.DynamicLinks;
using Java.Lang;
using QuranLife.Util;

[assembly: Xamarin.Forms.Dependency(typeof(QuranLife.Android.AndroidDeviceInfo))]

namespace QuranLife.Android
{
    class AndroidDeviceInfo : IDeviceInfo
    {
       public string DeviceId()
        {
            var deviceId = "";

            if (!string.IsNullOrWhiteSpace(deviceId))
            {
                return deviceId;
            }
            if (!string.IsNullOrWhiteSpace(deviceId))
                return deviceId;

            // A serial that is blank, "unknown" or "0" fails the check below, so such a device
            // moves on to the secure-settings lookup.
            deviceId = Build.Serial;

            // If serial is not available use android_id (http://developer.android.com/reference/android/provider/Settings.Secure.html#ANDROID_ID)
            if (!string.IsNullOrWhiteSpace(deviceId) && deviceId != "unknown" && deviceId != "0")
                return deviceId;
            try
            {
                // If reading the Android ID throws, the exception is swallowed and the serial
                // value rejected above is returned as it stands.
                deviceId = Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);

            }
            catch (System.Exception)
            {

            }
            return deviceId;
        }

        public string InvitationLink()
        {
            // The Firebase builder chain sets the Android and iOS parameters and the social
            // preview title, description and image. It adds a deep link whose invitedby query
            // carries this device's DeviceId, under the configured domain prefix. The result is
            // the long dynamic link URI as a string, so the same device always yields the same
            // invitation text.
            var invitationLink = FirebaseDynamicLinks.Instance.CreateDynamicLink()
                .SetAndroidParameters(new DynamicLink.AndroidParameters.Builder("com.ixmero.quranlife").Build())
                .SetIosParameters(new DynamicLink.IosParameters.Builder("com.ixmero.quranlife")
                    .SetMinimumVersion("1.0.0")
                    .SetIpadBundleId("com.ixmero.quranlife").SetAppStoreId("YOUR_APP_STORE_ID").Build())
                .SetSocialMetaTagParameters(new DynamicLink.SocialMetaTagParameters.Builder()
                    .SetTitle("تطبيق مصحف الحرمين").SetDescription(
                        "انشر الخير لاهل الخير. تطبيق مصحف الحرمين مع احكام التجويد ملونه ومطابقه لمصحف الرسم العثماني بدقه عاليه ورؤيه ليليه")
                    .SetImageUrl(
                        global::Android.Net.Uri.Parse(
                            "https://firebasestorage.googleapis.com/v0/b/your-project.appspot.com/o/icon.png?alt=media"))
                    .Build())
                .SetLink(global::Android.Net.Uri.Parse("https://invite.example/?invitedby=" + 
                                               DeviceId()))
                .SetDomainUriPrefix("https://links.example/")
                .BuildDynamicLink().Uri.ToString();
            System.Net.WebUtility.UrlDecode(invitationLink);
            
            return invitationLink;
        }
        /// <summary>
        /// Writes at error priority under the tag that MainActivity also uses for its startup
        /// messages, so both show up under one log filter.
        /// </summary>
        public void log(string logtext)
        {
            global::Android.Util.Log.Error("ixmeroQuranLife",logtext);
        }
    }
}
