using System;
using System.Collections.Generic;
using System.Windows;

namespace Zenterix.MessageBus.CmdWatchView
{
    public class DIYActivityButtonData
    {
        public int weight { get; set; }
        public bool bShow { get; set; }
        public FrameworkElement frameworkElement { get; set; }
        public string sEnterName { get; set; } = "";
    }

    public class ShowActivityButtons
    {
        public ActivityButtonType activityButtonType { get; set; }
        /// <summary>
        /// Created non-null, so senders set its members without a check.
        /// </summary>
        public DIYActivityButtonData activityData { get; set; } = new DIYActivityButtonData();
        public List<DIYActivityButtonData> activityButtonDataList { get; set; } = new List<DIYActivityButtonData>();
        public string sAnchorName { get; set; } = "";
        public long lPid { get; set; }
    }

    public class HideMoreActivityWnd
    {
    }

    public class ShowWeekStarRankForAnchorSide
    {
    }

    public class UpdateTigerFoodNotice
    {
        public int changeCount { get; set; }
    }

    public class UserIdentityState
    {
        public bool bIsPresenter { get; set; }
    }

    public class IsInMeetingSeatRsp
    {
        public bool bIsInSeat { get; set; }
    }

    public class IsInMeetingSeatReq
    {
        public Action<IsInMeetingSeatRsp> act { get; set; }
    }

    public class RecommendVideoInfo
    {
        public long lPid { get; set; }
        public long lChannelId { get; set; }
        public long lSubchannel { get; set; }
        public string sNick { get; set; } = "";
        public string sAvatar { get; set; } = "";
        public string sLiveDesc { get; set; } = "";
        public string sVideoCaptureUrl { get; set; } = "";
        // The watch frame (178) fills it from the recommend item's corner mark.
        public string sPopularity { get; set; } = "";
    }

    public class ShowUserInfoTip
    {
        public long lUserId { get; set; }
        public string sUserSpeak { get; set; } = "";
        public double LocationX { get; set; }
        public double LocationY { get; set; }
    }

    public class PropFlyNotice
    {
        public int PropId { get; set; }
        public int PropCount { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class JiaoYouSendGiftUserInfo
    {
        public long lUserId { get; set; }
        public string sNick { get; set; } = "";
        public string sAvatar { get; set; } = "";
        public bool bIsPresenter { get; set; }
        public int iSeatPos { get; set; }
        public string sSeatPos { get; set; } = "";
    }

    public class JiaoYouSendGiftUserListReqRsp
    {
        public List<JiaoYouSendGiftUserInfo> vUserList { get; set; } = new List<JiaoYouSendGiftUserInfo>();
    }

    public class JiaoYouSendGiftUserListReq
    {
        public Action<JiaoYouSendGiftUserListReqRsp> act { get; set; }
    }
}
