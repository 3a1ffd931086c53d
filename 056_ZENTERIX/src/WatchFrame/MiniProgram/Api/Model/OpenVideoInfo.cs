/*
 * Data holder for a single integer vid, which is zero by default.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    public class openVideoInfo
    {
        public int vid { get; set; }
    }
}
