/*
 * Base for the call parameter classes, giving each of them three boolean flags that default to
 * false.
 */
namespace BelvaTra.WebViewProxy.H5SDK.Parameters
{
    public class InvokeParameter
    {
        public bool usePostMessageByDefault { get; set; }
        public bool useProcolByDefault { get; set; }
        public bool useContextByDefault { get; set; }
    }
}
