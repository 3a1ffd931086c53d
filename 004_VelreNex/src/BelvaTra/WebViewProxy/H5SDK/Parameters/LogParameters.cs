/*
 * Parameter class adding a msg string to the inherited InvokeParameter flags.
 */
namespace BelvaTra.WebViewProxy.H5SDK.Parameters
{
    class LogParameters : InvokeParameter
    {
        public string msg{ get; set; }
    }
}
