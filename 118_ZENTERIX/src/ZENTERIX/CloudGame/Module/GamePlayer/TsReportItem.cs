using System.Collections.Generic;

namespace Zenterix.CloudGame.Module.GamePlayer
{
    /// <summary>
    /// The ids of the timestamps a delay measure carries ("id:ts" pairs): the client's two (20
    /// and 21, _onTSInfoTimerElapsed) and those the proxy and the game add on the way back.
    /// </summary>
    internal enum EGameTs
    {
        EGT_SENDREQBEFORETCP = 20,
        EGT_SENDREQBEFOREH264 = 21,
        EGT_GETTCPREQRSPTS = 22,
        EGT_RECVFROMSERVERTS = 23,
        EGT_RECVTSINFOFROMSERVERSUCC = 24,
        EGT_SIGNALTORENDSUCC = 25
    }

    /// <summary>
    /// One span of a delay measure: the time from timestamp iId1 to iId2 (lTs, -1 when either is
    /// missing).
    /// </summary>
    internal class TsInfoItem
    {
        public int iId1 { get; set; }
        public int iId2 { get; set; }
        public string TargetName { get; set; }
        public long lTs { get; set; }
    }

    /// <summary>
    /// The spans of one delay measure; the first is the whole round trip, shown as the network
    /// delay.
    /// </summary>
    internal class TsReportItem
    {
        public List<TsInfoItem> vTsInfoList { get; } = new List<TsInfoItem>
        {
            new TsInfoItem { iId1 = (int)EGameTs.EGT_SENDREQBEFORETCP, iId2 = (int)EGameTs.EGT_SIGNALTORENDSUCC, TargetName = "all" },
            new TsInfoItem { iId1 = (int)EGameTs.EGT_SENDREQBEFORETCP, iId2 = (int)EGameTs.EGT_GETTCPREQRSPTS, TargetName = "tcp" },
            new TsInfoItem { iId1 = (int)EGameTs.EGT_RECVFROMSERVERTS, iId2 = (int)EGameTs.EGT_SIGNALTORENDSUCC, TargetName = "render" },
        };

        public long lSignalDelay { get; set; }
    }
}
