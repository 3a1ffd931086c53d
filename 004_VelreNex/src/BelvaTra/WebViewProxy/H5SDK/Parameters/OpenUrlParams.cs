/*
 * Parameter class adding a url string to the inherited InvokeParameter flags.
 */
namespace BelvaTra.WebViewProxy.H5SDK.Parameters
{
    class OpenUrlParams : InvokeParameter
    {
        public string url { get; set; }
    }
}
