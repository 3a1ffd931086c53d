/*
 * Reply to getAppInfo: H5CommonSdk returns its AppInfo instance as is, with status set to ok.
 */
namespace Zenterix.UiComponent.H5SDK.Responses
{
    public class GetAppInfoResponse : InvokeResponse
    {
        public string systemVersion { get; set; }

        public string appVersion { get; set; }

        public string appName { get; set; }

        public string zenterixUA { get; set; }

        public int privilegeUseIAP { get; set; }
    }
}
