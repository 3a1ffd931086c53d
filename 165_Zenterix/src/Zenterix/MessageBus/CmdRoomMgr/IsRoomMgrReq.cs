using System;

namespace Zenterix.MessageBus.CmdRoomMgr
{
    public class IsRoomMgrReq
    {
        public Action<bool> act { get; set; }
    }

    public class IsUserCanSpeakRsp
    {
        public bool bCanSpeak { get; set; }
        public string sForbidTipText { get; set; } = "";
    }

    public class IsUserCanSpeakReq
    {
        public Action<IsUserCanSpeakRsp> act { get; set; }
    }

    public class UserRoleChangeNotice
    {
        public bool bIsLogout { get; set; }
    }

    public class BarrageTipNotice
    {
        public long Uid { get; set; }
        public string Nick { get; set; } = "";
        public string Content { get; set; } = "";
        public BarrageTipType TipType { get; set; }
        public string TipTypeText { get; set; } = "";
        public int ClickedX { get; set; }
        public int ClickedY { get; set; }
        public bool bIsTVBarrage { get; set; }
        /// <summary>
        /// Called back with the notice once the user picks the tip's action.
        /// </summary>
        public Action<BarrageTipNotice> act { get; set; }
    }
}
