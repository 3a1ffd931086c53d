// ReSharper disable InconsistentNaming

namespace BelvaTra.WebViewCtrl.H5SDK.Parameters
{
    internal class LogParameters : InvokeParameter
    {
        /// <summary>
        /// Text that the log handler writes to the application log.
        /// </summary>
        public string msg { get; set; }
    }
}
