// Stand-in for Firebase Dynamic Links' Android binding: the builder composes the long dynamic link locally from
// its parameters, as the library does without a network request.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Firebase.DynamicLinks
{
    public class FirebaseDynamicLinks : Java.Lang.Object
    {
        public static FirebaseDynamicLinks Instance { get; } = new FirebaseDynamicLinks();

        public DynamicLink.Builder CreateDynamicLink() => new DynamicLink.Builder();
    }

    public class DynamicLink : Java.Lang.Object
    {
        DynamicLink(Android.Net.Uri uri)
        {
            Uri = uri;
        }

        public Android.Net.Uri Uri { get; }

        /// <summary>Query parameters of a long link, in the order the builder adds them.</summary>
        public abstract class Parameters : Java.Lang.Object
        {
            internal readonly List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();

            internal void Add(string key, string value)
            {
                if (value != null)
                    Values.Add(new KeyValuePair<string, string>(key, value));
            }
        }

        public class AndroidParameters : Parameters
        {
            public class Builder
            {
                readonly AndroidParameters parameters = new AndroidParameters();

                public Builder(string packageName) => parameters.Add("apn", packageName);

                public AndroidParameters Build() => parameters;
            }
        }

        public class IosParameters : Parameters
        {
            public class Builder
            {
                readonly IosParameters parameters = new IosParameters();

                public Builder(string bundleId) => parameters.Add("ibi", bundleId);

                public Builder SetMinimumVersion(string version) { parameters.Add("imv", version); return this; }
                public Builder SetIpadBundleId(string bundleId) { parameters.Add("ipbi", bundleId); return this; }
                public Builder SetAppStoreId(string appStoreId) { parameters.Add("isi", appStoreId); return this; }
                public IosParameters Build() => parameters;
            }
        }

        public class SocialMetaTagParameters : Parameters
        {
            public class Builder
            {
                readonly SocialMetaTagParameters parameters = new SocialMetaTagParameters();

                public Builder SetTitle(string title) { parameters.Add("st", title); return this; }
                public Builder SetDescription(string description) { parameters.Add("sd", description); return this; }
                public Builder SetImageUrl(Android.Net.Uri imageUrl) { parameters.Add("si", imageUrl.ToString()); return this; }
                public SocialMetaTagParameters Build() => parameters;
            }
        }

        public class Builder : Java.Lang.Object
        {
            readonly List<Parameters> parameters = new List<Parameters>();
            Android.Net.Uri link;
            string domainUriPrefix;

            public Builder SetLink(Android.Net.Uri link) { this.link = link; return this; }
            public Builder SetDomainUriPrefix(string prefix) { domainUriPrefix = prefix; return this; }
            /// <summary>
            /// Each set call appends its parameters, so setting the same kind twice puts both sets
            /// of keys into the link; the library keeps them in a bundle, where a later value
            /// replaces one with the same key.
            /// </summary>
            public Builder SetAndroidParameters(AndroidParameters p) { parameters.Add(p); return this; }
            public Builder SetIosParameters(IosParameters p) { parameters.Add(p); return this; }
            public Builder SetSocialMetaTagParameters(SocialMetaTagParameters p) { parameters.Add(p); return this; }

            /// <summary>The long link: the domain prefix with the deep link and every parameter as escaped query values.</summary>
            public DynamicLink BuildDynamicLink()
            {
                if (link == null || string.IsNullOrEmpty(domainUriPrefix))
                    throw new InvalidOperationException("A dynamic link needs a link and a domain URI prefix");
                var query = new[] { new KeyValuePair<string, string>("link", link.ToString()) }.Concat(parameters.SelectMany(p => p.Values))
                    .Select(p => p.Key + "=" + System.Uri.EscapeDataString(p.Value));
                return new DynamicLink(Android.Net.Uri.Parse(domainUriPrefix.TrimEnd('/') + "/?" + string.Join("&", query)));
            }
        }
    }
}
