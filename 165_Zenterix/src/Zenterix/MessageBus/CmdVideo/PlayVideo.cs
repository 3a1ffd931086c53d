using System;
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdVideo
{
    public class PlayVideo
    {
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public int iVideoIndex { get; set; }
        public bool bPlay { get; set; }
        public string sNick { get; set; } = "";
        public string sAvatarUri { get; set; } = "";
        public bool bIsJiaoYouTransRoom { get; set; }
        /// <summary>
        /// The room to go back to from a room check; the handler casts it.
        /// </summary>
        public object checkRoomGoBackObject { get; set; }
    }

    public class StopVideo
    {
        public long lPresenterUid { get; set; }
    }

    /// <summary>
    /// The newer room's name for PlayVideoToJiaoYou; it is a message of its own type on the bus.
    /// </summary>
    public class PresenterToJiaoYouViwer : PlayVideoToJiaoYou
    {
    }

    public class LiveInfoNotice
    {
        public bool IsLiving { get; set; }
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public long lYYid { get; set; }
        public long LiveId { get; set; }
        public int iRoomId { get; set; }
        public int iGameId { get; set; }
        public int iSourceType { get; set; }
        public string sGameName { get; set; } = "";
        public string sNick { get; set; } = "";
        public string sAvatarUri { get; set; } = "";
        public string sLiveDesc { get; set; } = "";
        public long AttendeeCount { get; set; }
        public int LastLiveTime { get; set; }
        public bool bRoomSecret { get; set; }
        /// <summary>
        /// The GetLivingInfoRsp and BeginLiveNotice the notice was built from, still Jce-encoded.
        /// </summary>
        public List<byte> beginLiveRspTafByte { get; set; }
        public List<byte> vBeginLiveNotice { get; set; }
    }

    public class ReqVideoIndex
    {
        public Action<int> act { get; set; }
    }

    public class GetVideoVolume
    {
        public Action<int> act { get; set; }
    }

    public class ToolWindwoRightBtnUp
    {
        public int PointX { get; set; }
        public int PointY { get; set; }
    }
}
