using System;
using System.Collections.Generic;
using System.Threading;
using Zenterix.MsgBus.Model;

namespace MsgBus
{
    public partial class CenterInfo
    {
        public Zenterix.MsgBus.LiveInfo LiveInfo { get; } = new Zenterix.MsgBus.LiveInfo();

        /// <summary>The anchor process's version as it reports it; the same value as sCurrentAnchorVersion.</summary>
        public string sPresetnerAppVersion
        {
            get { return sCurrentAnchorVersion; }
            set { sCurrentAnchorVersion = value; }
        }

        /// <summary>
        /// The anchor page (117) and the room panes it shows hand each other these: the DIY activity
        /// ranks asked by the anchor process and their answer, the stop of a
        /// live show when the client exits, and the event that is set while the anchor process is ready.
        /// </summary>
        /// <summary>
        /// Goes to the anchor page, as CommMatch goes to the match page (159's JiaoYouRoom, when the anchor's live ends).
        /// </summary>
        public void ShowAnchor()
        {
            try
            {
                LocalComm.CommActivity req = new LocalComm.CommActivity()
                {
                    iActivityType = LocalComm.CommActivity.ActivityType.kActivityGoAnchor,
                };
                LocalCommImpl.Instance().PostMessage(LocalCommDefine.kCommActivity, req);
            }
            catch
            {
            }
        }

        public partial class AnchorStateInfo
        {
            public EventWaitHandle AnchorEventHandle { get; set; }
            public Action<GetDIYActivityRankIdInfoReq> ActGetDIYActivityRankIdInfo { get; set; }
            public Action<List<DIYActivityRankIdData>> ActDIYActivityRankIdInfoRsp { get; set; }
            public Action ActExitAppOnLiving { get; set; }
        }
    }
}
