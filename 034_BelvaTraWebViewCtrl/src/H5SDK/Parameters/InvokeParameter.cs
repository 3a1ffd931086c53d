/*
 * Base for JSON call parameters, giving each derived parameter class three boolean flags.
 */
namespace BelvaTra.WebViewCtrl.H5SDK.Parameters
{
    public class InvokeParameter
    {
        public bool usePostMessageByDefault { get; set; }
        public bool useProcolByDefault { get; set; }
        public bool useContextByDefault { get; set; }
    }
}
