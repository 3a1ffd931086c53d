/*
 * Carries a live setting change: source type, game id and a byte payload starting null.
 */
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdPage
{
    /// <summary>
    /// 主播端直播设置（标签）
    /// </summary>
    public class AnchorChangeLiveType
    {
        public long lSourceType { get; set; }
        public List<byte> vData;
        public long lGameId { get; set; }
    }
}
