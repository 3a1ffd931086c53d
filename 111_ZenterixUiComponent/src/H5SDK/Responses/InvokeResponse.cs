/*
 * Common reply envelope: status "ok", "fail" or "cancel" with an error code, message and detail.
 */
namespace Zenterix.UiComponent.H5SDK.Responses
{
    public class InvokeResponse
    {
        public string status { get; set; }

        public string err_msg { get; set; }

        public string err_detail { get; set; }

        public int err_code { get; set; }
    }
}
