using System;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UI;
using Wup;
using ZENTERIX;
using Zenterix.ChatView.ViewModel;

namespace Zenterix.ChatView.Module.FansBadge
{
    /// <summary>
    /// The viewer's fans badges in the chat panel (FansPhotoCtrl and its windows): the worn badge,
    /// the list it is chosen from, and the change sent by liveui.useBadgeV2.
    /// </summary>
    public class FansBadgeVM : ViewModelBase
    {
        private static readonly Lazy<FansBadgeVM> lazy = new Lazy<FansBadgeVM>(() => new FansBadgeVM());
        public static FansBadgeVM Instance => lazy.Value;

        public Action CloseFansBadgeInfoWndAction { get; set; }
        public Action ShowSuperFansDayWndAction { get; set; }
        public Action CloseSuperFansDayWndAction { get; set; }

        public FansPhotoCtrl fansPhotoCtrl;
        public UserControl FansCtrl;

        /// <summary>
        /// The room's anchor, whose badge id is the anchor's pid.
        /// </summary>
        public long m_lCurPid => ChatViewVM.Instance.lRoomPId;

        public bool bHasRoomSuperFansBadge { get; set; }

        private BadgeInfo _CurBadgeInfo = new BadgeInfo();
        public BadgeInfo CurBadgeInfo
        {
            get { return _CurBadgeInfo; }
            set { Set(ref _CurBadgeInfo, value); }
        }

        /// <summary>
        /// The badge just obtained, which the new-badge window offers to wear.
        /// </summary>
        private BadgeInfo _NewBadgeInfo;
        public BadgeInfo NewBadgeInfo
        {
            get { return _NewBadgeInfo; }
            set { Set(ref _NewBadgeInfo, value); }
        }

        private BadgeInfoListRsp _FansBadgeList = new BadgeInfoListRsp();
        public BadgeInfoListRsp FansBadgeList
        {
            get { return _FansBadgeList; }
            set { Set(ref _FansBadgeList, value); }
        }

        private double _FansPhotoCtrlWidth = 50;
        public double FansPhotoCtrlWidth
        {
            get { return _FansPhotoCtrlWidth; }
            set { Set(ref _FansPhotoCtrlWidth, value); }
        }

        /// <summary>
        /// Wears the listed badge of that id; a negative id takes the badge off (the server is
        /// sent id 0). The worn badge changes at once, before the server answers.
        /// </summary>
        public void ChangeFansBadgeToWearAsync(long lBadgeId)
        {
            try
            {
                if (lBadgeId == CurBadgeInfo?.lBadgeId)
                {
                    return;
                }
                BadgeInfo badgeInfo;
                if (lBadgeId < 0)
                {
                    CurBadgeInfo = new BadgeInfo();
                    badgeInfo = new BadgeInfo { lBadgeId = 0 };
                }
                else
                {
                    badgeInfo = FansBadgeList?.vBadgeInfo?.Find(item => item.lBadgeId == lBadgeId);
                    if (badgeInfo == null)
                    {
                        return;
                    }
                    CurBadgeInfo = badgeInfo;
                }
                NotifyServerToChangeFansBadge(badgeInfo);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public DelegateCommand WearNewBadgeWndCloseCmd => new DelegateCommand(p =>
        {
            if (NewBadgeInfo != null)
            {
                NotifyServerToChangeFansBadge(NewBadgeInfo);
            }
        });

        private void NotifyServerToChangeFansBadge(BadgeInfo badgeInfo)
        {
            if (!FXService.Instance.bLogined)
            {
                return;
            }
            NetService.Instance.Req(MakeUseBadgeReq(FXService.Instance.UserId(true), badgeInfo, OnUseBadgeRsp));
        }

        public static TafReq MakeUseBadgeReq(UserId userId, BadgeInfo badgeInfo, Action<TafRsp> onRsp)
        {
            UseBadgeReq req = new UseBadgeReq();
            req.tUserId = userId;
            req.lBadgeId = badgeInfo.lBadgeId;
            req.iBadgeType = badgeInfo.iBadgeType;
            TafReq tafReq = new TafReq();
            tafReq.reqPack = WupHelper.MakeupPacket(req, "liveui", "useBadgeV2");
            tafReq.OnCallRsp = onRsp;
            tafReq.eReqMode = ReqMode.Normal;
            return tafReq;
        }

        /// <summary>
        /// The server answers with the badge now worn: id 0 with uid 0 is none; id 0 with another
        /// uid keeps the current one.
        /// </summary>
        private void OnUseBadgeRsp(TafRsp obj)
        {
            try
            {
                BadgeInfo rsp = WupHelper.PacketToResp<BadgeInfo>(obj.rspPack);
                if (rsp == null)
                {
                    return;
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    if (rsp.lBadgeId != 0)
                    {
                        CurBadgeInfo = rsp;
                    }
                    else if (rsp.lUid == 0)
                    {
                        CurBadgeInfo = new BadgeInfo();
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
