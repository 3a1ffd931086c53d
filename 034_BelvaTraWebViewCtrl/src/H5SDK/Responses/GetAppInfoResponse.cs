// ReSharper disable InconsistentNaming

namespace BelvaTra.WebViewCtrl.H5SDK.Responses
{
    /// <summary>
    /// Returned by getAppInfo exactly as assigned to H5CommonSdk.AppInfo, except that Finish
    /// overwrites its status and err_code.
    /// </summary>
    public class GetAppInfoResponse : InvokeResponse
    {
        public string systemVersion { get; set; }
        
        public string appVersion { get; set; }
        
        public string appName { get; set; }
        
        public string zenterixUA { get; set; }
        
        public int privilegeUseIAP { get; set; }
    }
}
