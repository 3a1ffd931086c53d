/*
 * InvokeResponse subclass adding app and system descriptor strings, an int privilegeUseIAP, and
 * guid and mid strings.
 */
namespace BelvaTra.WebViewProxy.H5SDK.Responses
{
    public class GetAppInfoResponse :InvokeResponse
    {
        public string systemVersion { get; set; }
        public string appVersion { get; set; }
        public string appName { get; set; }
        public string zenterixUA { get; set; }
        public int privilegeUseIAP { get; set; }
        public string guid { get; set; }
        public string mid { get; set; }
    }
}
