/*
 * Shared reply shape; H5SupportSDK sets status to "ok", "fail" or "cancel" alongside the err_
 * fields.
 */
namespace BelvaTra.WebViewProxy.H5SDK.Responses
{
    public class InvokeResponse
    {
        public string status { get; set; }
        public string err_msg { get; set; }
        public string err_detail { get; set; }
        public int err_code { get; set; }
    }
}
