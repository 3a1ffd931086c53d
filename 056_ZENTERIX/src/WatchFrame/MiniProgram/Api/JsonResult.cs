/*
 * Result shape of code, message and payload, sent as JSON to script callbacks.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api
{
    internal class JsonResult
    {
        public int res { get; set; }
        public string msg { get; set; } = "";
        public object data { get; set; }
    }
}
