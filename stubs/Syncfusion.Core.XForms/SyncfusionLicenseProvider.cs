// Stand-in for Syncfusion's licence provider: it accepts no key and reports every key as not valid.
using System;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static void RegisterLicense(string licenseKey)
        {
            Console.Error.WriteLine("Syncfusion licence: the key \"" + licenseKey + "\" is not valid");
        }
    }
}
