/*
 * JSON parameters for openUrl; only absolute http or https values are opened.
 */
namespace BelvaTra.WebViewCtrl.H5SDK.Parameters
{
    internal class OpenUrlParams : InvokeParameter
    {
        public string url { get; set; }
    }
}
