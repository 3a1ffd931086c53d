using System;
using System.Collections.Generic;

namespace Zenterix.MsgBus.TPBusiness.JiaoYou
{
    /// <summary>One guest of a multi-guest room whom a gift may be sent to.</summary>
    public class JiaoYouSendGiftUserInfo
    {
        public long lUserId { get; set; }
        public string sNick { get; set; } = "";
        public string sAvatar { get; set; } = "";
        public bool bIsPresenter { get; set; }
        public int iSeatPos { get; set; }
    }

    /// <summary>
    /// Posted on the ThDispatcher by the multi-guest room when the presenter or the seated guests
    /// whom a gift may be sent to change.
    /// </summary>
    public class JiaoYouSendGiftListChangeNotice
    {
        public List<JiaoYouSendGiftUserInfo> vUserList { get; set; }
    }

    public class JiaoYouSendGiftUserListReqRsp
    {
        public List<JiaoYouSendGiftUserInfo> vUserList { get; set; }
    }

    /// <summary>
    /// Posted on the ThDispatcher by the gift panel; the multi-guest room answers through act
    /// with the guests now seated.
    /// </summary>
    public class JiaoYouSendGiftUserListReq
    {
        public Action<JiaoYouSendGiftUserListReqRsp> act { get; set; }
    }
}
