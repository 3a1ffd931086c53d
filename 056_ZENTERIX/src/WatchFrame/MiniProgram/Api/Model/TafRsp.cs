/*
 * Holds one response string, which is empty rather than null by default.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    internal class TafRsp
    {
        public string rspStr { get; set; } = "";
    }
}
