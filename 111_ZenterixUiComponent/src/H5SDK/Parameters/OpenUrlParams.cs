/*
 * Extends InvokeParameter with a single settable url string.
 */
namespace Zenterix.UiComponent.H5SDK.Parameters
{
    class OpenUrlParams:InvokeParameter
    {
        public string url { get; set; }
    }
}
