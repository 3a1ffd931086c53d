using System;
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdWatchView
{
    /// <summary>
    /// Asks the watch frame (178) for its recommended rooms; it answers through act.
    /// </summary>
    public class RecommendVideoListReq
    {
        public Action<RecommendVideoListRsp> act { get; set; }
    }

    public class RecommendVideoListRsp
    {
        public List<RecommendVideoInfo> vVideoList { get; set; }
    }
}
