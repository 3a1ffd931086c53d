using System.Collections.Generic;

namespace Zenterix.MsgBus.Model
{
    /// <summary>
    /// The anchor process's request for the DIY activity ranks of its room, handed to the room's
    /// activity buttons through CenterInfo.AnchorState.
    /// </summary>
    public class GetDIYActivityRankIdInfoReq
    {
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public long lRoomId { get; set; }
        public int iGameId { get; set; }
    }

    public class DIYActivityRankIdData
    {
        public long iRankId { get; set; }
        public string sEnterIcon { get; set; }
        public string sEnterName { get; set; }
        public string sJumpBrowserUrl { get; set; }
        public int iWeight { get; set; }
        public int iBtnClickJump { get; set; }
    }
}
