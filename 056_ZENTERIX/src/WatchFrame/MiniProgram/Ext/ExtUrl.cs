/*
 * Works out the page URL for a mini program from its ExtMain. A development version
 * (extVersionType 1) resolves the PC endpoint's viewer path against the test URI. Any other
 * version joins the front domain and that path as plain strings. The PC endpoint is the first
 * whose endpointType equals "pc", ignoring case; with none, the path is empty. ExtractUrl is the
 * entry point and logs any failure before returning an empty string.
 */
using System;
using System.Linq;
using Zenterix.IPC.Log;
using ZENTERIX;

namespace Zenterix.WatchFrame.MiniProgram.Ext
{
    internal class ExtUrl
    {
        private ExtMain ExtMain { get; }
        private ExtVersion ExtVersionDetail => ExtMain.extVersionDetail;
        private bool IsDevelopVersion => ExtVersionDetail.extVersionType == 1;

        private ExtUrl(ExtMain extMain)
        {
            ExtMain = extMain;
        }

        public string GetExtUrl()
        {
            if (!IsDevelopVersion) return GetFormalUrl();
            return GetDevelopUrl();
        }

        private string GetFormalUrl()
        {
            return ExtMain.extFrontDomain + GetEndpointViewPath();
        }

        private string GetDevelopUrl()
        {
            try
            {
                // A missing or malformed test URI yields an empty string. A path starting with a
                // slash replaces the test URI's whole path under Uri rules.
                var baseUri = new Uri(ExtMain.extVersionDetail.extTestUri);
                var uri = new Uri(baseUri, GetEndpointViewPath());
                return uri.AbsoluteUri;
            }
            catch
            {
                return "";
            }
        }

        private string GetEndpointViewPath()
        {
            foreach (var endpoint in ExtMain.extVersionDetail.extEndpoints
                .Where(endpoint => string.Compare(endpoint.endpointType
                    , ExtType.PcEndpointType, StringComparison.OrdinalIgnoreCase) == 0))
            {
                return endpoint.extViewerPath;
            }
            
            return "";
        }

        public static string ExtractUrl(ExtMain extMain)
        {
            try
            {
                // ReSharper disable once UseObjectOrCollectionInitializer
                var extUrl = new ExtUrl(extMain);
                
                return extUrl.GetExtUrl();
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception($"获取小程序Url失败！exception=>{exception}");
                return "";
            }
        }
    }
}
