using System;

namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    /// <summary>
    /// A CDN line switch pushed to the watch view model: the stream and CDN to play next, with their anti-code.
    /// </summary>
    public class ShowEvents : EventArgs
    {
        public string sStreamLive { get; set; } = "";
        public string sCdnType { get; set; } = "";
        public string sAntiCode { get; set; } = "";
    }
}
