/*
 * Static entry point for the live-room UI. It hands out lazily created single instances of its
 * controls and places them into grids the caller supplies. It also forwards room notices to
 * view-model singletons and builds tables that map message URI types to handlers. Each CreateXxx
 * method adds the shared control when it has no parent. It moves the control over when it sits in
 * another grid, and does nothing when it is already in that grid, so each control appears in one
 * place at a time. DoLiveInfo fans a notice out to several view models, but only once CenterInfo
 * holds a nonzero room pid. The GetRegister methods each return a new dictionary of handlers keyed
 * by URI type cast to long.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Zenterix.LiveInfoContainer.ViewModel;
using Wup;
using ZENTERIX;
using MsgBus;
using System.Windows;

namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// Carries one room notice into DoLiveInfo; only iGameId, sGameName and lPid are read here, and
    /// the whole object is passed to LiveInfoVM.DoLiveInfo.
    /// </summary>
    public class InfoParams
    {
        public long lPid{ set; get;}
        public long lTid{ set; get;}
        public long lSid{ set; get;}
        public int iRoomId{ set; get;}
        public string sNick { set; get; }
        public string sAvatarUri { set; get; }
        public string sLiveDesc { set; get; }
        public string sPopularity { set; get; }
        public int iGameId { set; get; }
        public string sGameName { set; get; }
        public int iSourceType { set; get; }
    }
    public class LiveInfoImpl
    {
        #region 视频信息界面
        private static LiveInfoView _liveInfoView;
        /// <summary>
        /// Created on first call without a lock; a WPF control belongs to the thread that created
        /// it, so this and the CreateXxx methods belong on the UI thread.
        /// </summary>
        public static LiveInfoView LiveInfoInstance()
        {
            if (_liveInfoView == null)
            {
                _liveInfoView = new LiveInfoView();
            }
            
            return _liveInfoView;
        }

        // 判断界面_liveInfoView是否是gr的字控件
        public static bool IsParent(Grid gr)
        {
            // Returns true only when the view's direct parent is this grid; no parent, another
            // parent or an exception all give false.
            try
            {
                if (LiveInfoInstance().Parent == null)
                {
                    return false;
                }
                else
                {
                    if (LiveInfoInstance().Parent == gr)
                    {
                        return true;
                    }
                }
            }
            catch
            { }

            return false;
        }

        public static void CreateView(Grid gr)
        {
            try
            {
                // An element can have only one logical parent, so it must be removed from its old
                // grid before being added to the new one; otherwise Add throws.
                if (LiveInfoInstance().Parent == null)
                {
                    gr.Children.Add(LiveInfoInstance());
                }
                else if (LiveInfoInstance().Parent != gr)
                {
                    ((Grid)LiveInfoInstance().Parent).Children.Remove(LiveInfoInstance());
                    // If the current parent is not a Grid, the cast throws, the catch swallows it,
                    // and the view stays where it was.
                    gr.Children.Add(LiveInfoInstance());
                }
            }
            catch
            { }
        }
        #endregion

        #region 分享控件
        private static ShareCtrl _shareCtrl;
        public static ShareCtrl ShareCtrlInstance()
        {
            if (_shareCtrl == null)
            {
                _shareCtrl = new ShareCtrl();
            }
            return _shareCtrl;
        }
        public static void CreateShareBtn(Grid gr)
        {
            try
            {
                // The control is handed to ShareAndReportVM on every call, even when it is already
                // in this grid.
                ShareAndReportVM.Instance().ShareControl = ShareCtrlInstance();

                if (ShareCtrlInstance().Parent == null)
                {
                    gr.Children.Add(ShareCtrlInstance());
                }
                else if (ShareCtrlInstance().Parent != gr)
                {
                    ((Grid)ShareCtrlInstance().Parent).Children.Remove(ShareCtrlInstance());
                    gr.Children.Add(ShareCtrlInstance());
                }
            }
            catch
            { }
        }
        #endregion

        #region PresenterFreezeView
        private static PresenterFreezeView _freezeView;
        public static PresenterFreezeView PresenterFreezeViewInstance()
        {
            if (_freezeView == null)
            {
                _freezeView = new PresenterFreezeView();
            }
            return _freezeView;
        }
        public static void CreatePresenterFreezeView(Grid gr)
        {
            try
            {
                if (PresenterFreezeViewInstance().Parent == null)
                {
                    gr.Children.Add(PresenterFreezeViewInstance());
                }
                else if (PresenterFreezeViewInstance().Parent != gr)
                {
                    ((Grid)PresenterFreezeViewInstance().Parent).Children.Remove(PresenterFreezeViewInstance());
                    gr.Children.Add(PresenterFreezeViewInstance());
                }
            }
            catch
            { }
        }
        #endregion

        #region send gift animation view
        /// <summary>
        /// Lock used only by SendGiftAnimViewInstance; the other instance getters here do not lock.
        /// </summary>
        static object sendGiftLock = new object();
        static SendGiftAnimationLayout _sendGiftLayoutInstance=null;
        public static SendGiftAnimationLayout SendGiftAnimViewInstance()
        {
            if(_sendGiftLayoutInstance == null)
            {
                lock (sendGiftLock)
                {
                    // The second check inside the lock means two threads that both passed the
                    // outer check still create only one layout.
                    if (_sendGiftLayoutInstance == null)
                        _sendGiftLayoutInstance = new SendGiftAnimationLayout();
                }
            }
            return _sendGiftLayoutInstance;
        }
        public static void CreateSendGiftLayoutView(Grid gr)
        {
            try
            {
                if (SendGiftAnimViewInstance().Parent == null)
                {
                    gr.Children.Add(SendGiftAnimViewInstance());
                }
                else if (SendGiftAnimViewInstance().Parent != gr)
                {
                    ((Grid)SendGiftAnimViewInstance().Parent).Children.Remove(SendGiftAnimViewInstance());
                    gr.Children.Add(SendGiftAnimViewInstance());
                }
            }
            catch
            { }
        }
        #endregion
			
        #region 举报界面
        /// <summary>
        /// Returns a new window on every call; unlike the controls above, nothing is cached.
        /// </summary>
        public static ReportWindow NewReportWnd()
        {
            return new ReportWindow();
        }
        #endregion

        #region 直播信息处理
        public static void SetLiveDesc(string live_desc)
        {
            LiveInfoVM.Instance().sLiveDesc = live_desc;
        }

        public static void DoLiveInfo(InfoParams tNotice, bool bLiving)
        {
            try
            {
                LiveInfoVM.Instance().DoLiveInfo(tNotice);
                // RecommendVM is updated only when the notice has a nonzero game id and a
                // non-empty name; otherwise it keeps its previous values.
                if (tNotice.iGameId != 0 && tNotice.sGameName != null && tNotice.sGameName.Length > 0)
                {
                    RecommendVM.Instance().iGameId = tNotice.iGameId;
                    RecommendVM.Instance().sGameName = tNotice.sGameName;
                }
                // Everything below depends on CenterInfo's room pid, not the notice's; with a zero
                // room pid, neither the popularity flag nor DoEnd is touched.
                if (CenterInfo.Instance().lRoomPid != 0)
                {
                    long lPid = CenterInfo.Instance().lRoomPid;
                    long lSid = CenterInfo.Instance().lRoomSid;
                    SubscribeVM.Instance().ReqSubscribeState(lPid);
                    SubscribeVM.Instance().ReqSubscribeCount(lPid);
                    LiveInfoVM.Instance().DoAnnounce(lPid);
                    // The activity request goes out only if the bottom bar already exists;
                    // creating the bar makes its own first request in BtmBarInstance.
                    if (_btmToolBar != null)
                    {
                        BtmBarVM.Instance().ReqLiveActivity();
                    }
                    AssociationVM.Instance().ReqGuildInfo(lPid, lSid);
                    ShareAndReportVM.Instance().bFirstReqShareInfo = true;
                    LinkMicAndCheckRoomVM.Instance().EnterRoom();
                    // Uses the notice's lPid here, while the calls above use CenterInfo's room
                    // pid.
                    SwitchMatchVm.Instance().UpdateMathRooms(tNotice.lPid);

                    // The popularity display follows bLiving; when the room is not live, DoEnd
                    // runs after the enter-room requests above.
                    LiveInfoVM.Instance().bPopularityVisible = bLiving;
                    if (!bLiving)
                    {
                        DoEnd();
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Has no try block; when called from DoLiveInfo its exceptions are swallowed by that
        /// method's catch, but direct callers receive them.
        /// </summary>
        public static void DoEnd()
        {
            LinkMicAndCheckRoomVM.Instance().DoEnd();
            BtmBarVM.Instance().StopLiveActivity();
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key; all adds share one try, so a failure returns
        /// the dictionary holding only the entries added before it.
        /// </summary>
        public static Dictionary<long, Action<long, List<byte>>> GetRegisterList()
        {
            Dictionary<long, Action<long, List<byte>>> listRegister = new Dictionary<long, Action<long, List<byte>>>();
            try
            {
                listRegister.Add((long)UriType.LiveNotity, LiveInfoVM.Instance().DoAttendeeNotice);
                listRegister.Add((long)UriType.SubscribeNotify, SubscribeVM.Instance().DoSubscribeNotice);
                // Both level-up URI types go to the same handler.
                listRegister.Add((long)UriType.PresenterLevelUpNotice, LiveInfoVM.Instance().DoPresenterLevelNotice);
                listRegister.Add((long)UriType.PresenterAnchorLevelUpNotice, LiveInfoVM.Instance().DoPresenterLevelNotice);
                listRegister.Add((long)UriType.OnCallBeginLiveNotice, LiveInfoVM.Instance().DoOnCallBeginLiveNotice);
                listRegister.Add((long)UriType.ContributionPresenterNotify, LiveInfoVM.Instance().DoContributionPresenterNotify);

                // These five TV URI types share one handler; the long first parameter of each
                // handler lets a shared handler tell the types apart.
                listRegister.Add((long)UriType.TVImageUpdateNotify, TVImpl.DoPush);
                listRegister.Add((long)UriType.TVStatusUpdateNotify, TVImpl.DoPush);
                listRegister.Add((long)UriType.TVCommodityAddedNotify, TVImpl.DoPush);
                listRegister.Add((long)UriType.TVCommodityDeleteNotify, TVImpl.DoPush);
                listRegister.Add((long)UriType.TVSwitchNotify, TVImpl.DoPush);

                listRegister.Add((long)UriType.GambleEntryUpdateNotify, WatchFrame.GambleView.GambleImpl.DoPush);
                listRegister.Add((long)UriType.GambleDeleteNotify, WatchFrame.GambleView.GambleImpl.DoPush);
                listRegister.Add((long)UriType.GambleStatusUpdateNotify, WatchFrame.GambleView.GambleImpl.DoPush);
                listRegister.Add((long)UriType.InstallGambleNotify, WatchFrame.GambleView.GambleImpl.DoPush);

                listRegister.Add((long)UriType.EndLiveNotice, OnCallEndLiveNotice);
                // The dictionary is passed to MiniProgramImpl before it is returned, with all the
                // entries above already in it.
                WatchFrame.MiniProgram.MiniProgramImpl.TheInstance.SetRegisterList(listRegister);
            }
            catch (Exception )
            { }
            return listRegister;
        }

        /// <summary>
        /// Builds a separate table for link-mic, check-room and multi-PK notices, all handled by
        /// the LinkMicAndCheckRoomVM singleton.
        /// </summary>
        public static Dictionary<long, Action<long, List<byte>>> GetRegisterLMCRList()
        {
            Dictionary<long, Action<long, List<byte>>> listRegister = new Dictionary<long, Action<long, List<byte>>>();
            try
            {
                listRegister.Add((long)UriType.SingleAnchorStatusChange, LinkMicAndCheckRoomVM.Instance().DoLMStatusChangeNotice);
                listRegister.Add((long)UriType.CheckRoomStatusNotice, LinkMicAndCheckRoomVM.Instance().DoCheckRoomStatusNotice);
                listRegister.Add((long)UriType.MultiPKMemberInfoNotice, LinkMicAndCheckRoomVM.Instance().DoMultiPKMemberInfoNotice);
            }
            catch (Exception )
            { }
            return listRegister;
        }
        public static Dictionary<long, Action<long, List<byte>>> GetRegisterReplayList()
        {
            Dictionary<long, Action<long, List<byte>>> listRegister = new Dictionary<long, Action<long, List<byte>>>();
            try
            {
                listRegister.Add((long)UriType.ReplayPointUpdate, ReplayBar.ViewModel.ReplayVM.Instance().DoReplayPointUpdateNotice);
                
            }
            catch (Exception )
            { }
            return listRegister;
        }
        /// <summary>
        /// Decodes the payload; a null result ends the handler silently. There is no try here, so
        /// decode exceptions go to the caller.
        /// </summary>
        static void OnCallEndLiveNotice(long uri, List<byte> data)
        {
            ZENTERIX.EndLiveNotice resp = WupHelper.ByteToResp<ZENTERIX.EndLiveNotice>(data.ToArray());
            if (resp == null)
            {
                return;                
            }
            // Asks whether the presenter whose live ended is frozen and hides the popularity
            // display.
            LiveInfoVM.Instance().QueryPresenterIsFreezed(resp.lPresenterUid);
            LiveInfoVM.Instance().bPopularityVisible = false;
        }
        #endregion

        #region 主播通告
        private static LiveAnnounceView _announceView;
        public static LiveAnnounceView LiveAnnouseInstance()
        {
            if (_announceView == null)
            {
                _announceView = new LiveAnnounceView();
            }
            return _announceView;
        }

        public static void CreateAnnounceView(Grid gr)
        {
            try
            {
                if (LiveAnnouseInstance().Parent == null)
                {
                    gr.Children.Add(LiveAnnouseInstance());
                }
                else if (LiveAnnouseInstance().Parent != gr)
                {
                    ((Grid)LiveAnnouseInstance().Parent).Children.Remove(LiveAnnouseInstance());
                    gr.Children.Add(LiveAnnouseInstance());
                }
            }
            catch
            { }
        }

        public static void DoAnnounce(long lPid)
        {
            try
            {
                // Same call DoLiveInfo makes, but on its own and with exceptions swallowed.
                LiveInfoVM.Instance().DoAnnounce(lPid);
            }
            catch
            { }
        }
        #endregion

        #region 视频控制栏
        static VideoToolBar videoToolBar = null;
        internal static VideoToolBar VideoToolInstance()
        {
            if(videoToolBar == null)
            {
                videoToolBar = new VideoToolBar();
            }
            return videoToolBar;
        }
        /// <summary>
        /// Forwards only when the tool bar has already been created; it never creates it.
        /// </summary>
        public static void OnVideoToolVisibleChanged(bool bVisible)
        {
            if(videoToolBar != null)
            {
                videoToolBar.OnVideoToolVisibleChanged(bVisible);
            }
        }
        public static void CreateVideoToolBar(Grid gr)
        {
            try
            {
                if (VideoToolInstance().Parent == null)
                {
                    gr.Children.Add(VideoToolInstance());
                }
                else if (VideoToolInstance().Parent != gr)
                {
                    ((Grid)VideoToolInstance().Parent).Children.Remove(VideoToolInstance());
                    gr.Children.Add(VideoToolInstance());
                }
            }
            catch
            { }
        }
        #endregion
        
        #region 连麦控件
        static LinkMicCtrl _linkMaiCtrl = null;
        internal static LinkMicCtrl LinkMaiCtrlInstance()
        {
            if(_linkMaiCtrl == null)
            {
                _linkMaiCtrl = new LinkMicCtrl();
            }
            return _linkMaiCtrl;
        }
        public static void CreateLinkMicCtrlInstance(Grid gr)
        {
            try
            {
                if (LinkMaiCtrlInstance().Parent == null)
                {
                    gr.Children.Add(LinkMaiCtrlInstance());
                }
                else if (LinkMaiCtrlInstance().Parent != gr)
                {
                    ((Grid)LinkMaiCtrlInstance().Parent).Children.Remove(LinkMaiCtrlInstance());
                    gr.Children.Add(LinkMaiCtrlInstance());
                }
            }
            catch
            { }
        }
        #endregion

        #region 订阅处理
        public static void DoSubscribe(long lPid)
        {
            try
            {
                SubscribeVM.Instance().ReqSubscribeState(lPid);
                SubscribeVM.Instance().ReqSubscribeCount(lPid);
            }
            catch
            { }
        }
        #endregion

        #region RechargeView

        static RechargeView _rechargeView;
        /// <summary>
        /// Lazily created on first read, like the instance methods above.
        /// </summary>
        public static RechargeView RechargeView
        {
            get
            {
                if (_rechargeView == null)
                {
                    _rechargeView = new RechargeView();
                }
                return _rechargeView;
            }
        }

        public static void CreateRechargeView(Grid gr)
        {
            try
            {
                if (RechargeView.Parent == null)
                {
                    gr.Children.Add(RechargeView);
                }
                else if (RechargeView.Parent != gr)
                {
                    Grid grid;
                    // Uses an as-cast, so a non-Grid parent leaves the view where it is without an
                    // exception, unlike CreateView's direct cast.
                    if ((grid = (RechargeView.Parent as Grid)) != null)
                    {
                        grid.Children.Remove(RechargeView);
                        gr.Children.Add(RechargeView);
                    }
                }
            }
            catch
            { }
        }
        #endregion

        #region BottomToolBar
        //底部工具条
        static BottomToolBar _btmToolBar = null;
        static object lockBottomBar = new object();
        /// <summary>
        /// Double-checked lock; the activity list is requested once, when the bar is first created.
        /// </summary>
        static BottomToolBar BtmBarInstance()
        {
            if (_btmToolBar == null)
            {
                lock (lockBottomBar)
                {
                    if (_btmToolBar == null)
                    {
                        _btmToolBar = new BottomToolBar();
                        //获取活动列表
                        BtmBarVM.Instance().ReqLiveActivity();
                    }
                }
            }
            return _btmToolBar;
        }
        public static void CreateBtmBarView(Grid gr,int iMode)
        {
            try
            {
                // The mode is set on every call, before any reparenting, even when the bar is
                // already in this grid.
                BtmBarVM.Instance().iShowMode = iMode;
                if (BtmBarInstance().Parent == null)
                {
                    gr.Children.Add(BtmBarInstance());
                }
                else if (BtmBarInstance().Parent != gr)
                {
                    // As in CreateRechargeView, a parent that is not a Grid leaves the bar where
                    // it is.
                    Grid grid = BtmBarInstance().Parent as Grid;
                    if (grid != null)
                    {
                        grid.Children.Remove(BtmBarInstance());
                        gr.Children.Add(BtmBarInstance());
                    }
                }
            }
            catch
            { }
        }
        #endregion
    }
}
