/*
 * Builds the form-style parameter string for a feedback report from its properties plus the entry
 * assembly's version.
 */
using System;
using System.Reflection;

namespace BelvaTra.Logging.Upload
{
    class FeedbackInfo
    {
        public string Detail { get; set; }
        public string Type { get; set; }
        public string Uid { get; set; }
        public string AnchorId { get; set; }
        public string lTid { get; set; }
        public string lSid { get; set; }

        /// <summary>
        /// Values are URL-encoded, so an "&amp;" or "=" inside Detail stays within its
        /// parameter.
        /// </summary>
        public string AsParams()
        {
            var uid = Uid;
            if (string.IsNullOrEmpty(uid))
            {
                // An empty or null Uid is sent as 0.
                uid = "0";
            }

            // Null when there is no entry assembly, which leaves appVersion empty in the string.
            var appVersion = Assembly.GetEntryAssembly()?.GetName().Version.ToString();
            // Example: Type bug, Detail a b and no Uid give
            // fbType=bug&fbDetails=a%20b&uid=0&appVersion= followed by the version and
            // &deviceType=9.
            var result = "fbType=" + Uri.EscapeDataString(Type ?? string.Empty) + "&fbDetails=" + Uri.EscapeDataString(Detail ?? string.Empty) + "&uid=" + Uri.EscapeDataString(uid) + "&appVersion=" + appVersion + "&deviceType=9";
            if (!string.IsNullOrEmpty(AnchorId))
            {
                result = result + "&anchorId=" + AnchorId;
            }

            if (!string.IsNullOrEmpty(lSid) && lTid != null && lSid.Length > 0)
            {
                // Sent as ssid=lTid,lSid, and only when lSid is non-empty and lTid is non-null.
                result = result + "&ssid=" + lTid + "," + lSid;
            }

            return result;
        }
    }
}
