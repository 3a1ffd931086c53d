extern alias chatview;
extern alias advroom;
extern alias tvpane;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using VelreNex.SolvoVo;
using VelreNex.WelriVo;
using Wup;
using Wup.Jce;
using ZENTERIX;
using Zenterix.ExtraBoxs.Module.MoreButton;
using Zenterix.ExtraBoxs.Module.MoreButton.ViewModel;
using Zenterix.ExtraBoxs.Module.TVView.Model;
using Zenterix.ExtraBoxs.Module.TVView.Module;
using Zenterix.ExtraBoxs.Module.TVView.Module.AccompanyModel;
using Zenterix.ExtraBoxs.Module.TVView.Module.BarrageModel;
using Zenterix.ExtraBoxs.Module.TVView.Module.GamePreOrderModel;
using Zenterix.ExtraBoxs.Module.TVView.Module.GiftModel;
using Zenterix.ExtraBoxs.Module.TVView.Module.ResultModel;

namespace Zenterix.ExtraBoxs.Module.TVView.ViewModel
{
    /// <summary>
    /// The on-TV panel's view model: the room the plug-in's SetBusData hands it, the panel asked of
    /// revenueui.getOnTVPanel for that room (its TV button put in the box panel while a TV runs), the
    /// panel window TVMainWnd, the subscribe, gift and fans actions its windows call, and the TV's
    /// pushes while in a room (as 090's pane reads them).
    /// </summary>
    public partial class TVViewModel : ViewModelBase
    {
        private static TVViewModel _instance;
        public static TVViewModel Instance()
        {
            if (_instance == null)
            {
                _instance = new TVViewModel();
            }
            return _instance;
        }

        private MsgBusImpl _msgBus = new MsgBusImpl();
        private TVMainWnd _mainWnd;

        public TVViewModel()
        {
            _msgBus.InvokeBusRecv = OnBusRecvMsg;
            MsgService.Register(_msgBus);
            // The panel (6294, 6295, 6300), the tickets (6296) and the end of the TV (6297).
            foreach (int iUri in new[] { 6294, 6295, 6300 })
            {
                NetService.Instance.RegisterSignal(iUri, data => OnTVPanelRsp(WupHelper.ByteToResp<OnTVPanel>(data.ToArray())), () => lRoomPid != 0);
            }
            NetService.Instance.RegisterSignal(6296, OnTVDataPush, () => lRoomPid != 0);
            NetService.Instance.RegisterSignal(6297, OnTVEndPush, () => lRoomPid != 0);
        }

        /// <summary>
        /// New ticket counts of the TV on screen; before any panel there is nothing to put them in.
        /// </summary>
        private void OnTVDataPush(List<byte> data)
        {
            var tData = WupHelper.ByteToResp<tvpane::ZENTERIX.OnTVData>(data.ToArray());
            if (tData != null && CurTVPanelInfo.tInfo != null && CurTVPanelInfo.tInfo.tSettingInfo != null)
            {
                CurTVPanelInfo.tInfo.tData = tData;
            }
        }

        /// <summary>
        /// Only the end of the TV the panel holds takes its button away.
        /// </summary>
        private void OnTVEndPush(List<byte> data)
        {
            var end = WupHelper.ByteToResp<OnTVEndNotice>(data.ToArray());
            if (end != null && (end.lOnTVId == CurTVPanelInfo.tAward?.lOnTVId || end.lOnTVId == CurTVPanelInfo.tInfo?.lOnTVId))
            {
                ShowTVButton(false);
            }
        }

        public long lRoomPid { get; set; }
        public long lPid { get; set; }
        public int iRoomGameId { get; set; }
        public int iRoomId { get; set; }

        /// <summary>
        /// Set when the room page asks for the panel to open on entering (AutoOpenOnTV); the first
        /// panel answer of a running TV opens it.
        /// </summary>
        public bool bAutoOpenOnTV { get; set; }

        private OnTVPanel _curTVPanelInfo = new OnTVPanel();
        public OnTVPanel CurTVPanelInfo
        {
            get { return _curTVPanelInfo; }
            set { Set("CurTVPanelInfo", ref _curTVPanelInfo, value); }
        }

        private bool _bTVCtrlVisible;
        /// <summary>
        /// Whether the room has a TV the panel's button stands for.
        /// </summary>
        public bool bTVCtrlVisible
        {
            get { return _bTVCtrlVisible; }
            set { Set("bTVCtrlVisible", ref _bTVCtrlVisible, value); }
        }

        private int _curTvMode = -1;
        public int CurTvMode
        {
            get { return _curTvMode; }
            set { Set("CurTvMode", ref _curTvMode, value); }
        }

        private int _giftTypeIndex;
        public int GiftTypeIndex
        {
            get { return _giftTypeIndex; }
            set { Set("GiftTypeIndex", ref _giftTypeIndex, value); }
        }

        private bool _bIsSubscribe;
        public bool bIsSubscribe
        {
            get { return _bIsSubscribe; }
            set { Set("bIsSubscribe", ref _bIsSubscribe, value); }
        }

        private bool _bFansModel1Visible;
        public bool BFansModel1Visible
        {
            get { return _bFansModel1Visible; }
            set { Set("BFansModel1Visible", ref _bFansModel1Visible, value); }
        }

        private int _iTVTab;
        /// <summary>
        /// 0 the anchor's TV, 1 the list of more TVs.
        /// </summary>
        public int iTVTab
        {
            get { return _iTVTab; }
            set { Set("iTVTab", ref _iTVTab, value); }
        }

        public ObservableCollection<MoreOnTVItem> vMoreTVList { get; set; } = new ObservableCollection<MoreOnTVItem>();

        private int _memePackageIdIndex;
        public int MemePackageIdIndex
        {
            get { return _memePackageIdIndex; }
            set { Set("MemePackageIdIndex", ref _memePackageIdIndex, value); }
        }

        private bool _bShowGamePreOrderedTip;
        public bool bShowGamePreOrderedTip
        {
            get { return _bShowGamePreOrderedTip; }
            set { Set("bShowGamePreOrderedTip", ref _bShowGamePreOrderedTip, value); }
        }

        public int iMobileGameId { get; set; }

        private bool _showQrCodeAward;
        public bool ShowQrCodeAward
        {
            get { return _showQrCodeAward; }
            set { Set("ShowQrCodeAward", ref _showQrCodeAward, value); }
        }

        internal void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                if (!cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    return;
                }
                BeginLiving living = WupHelper.JceToResp<BeginLiving>(cfg[typeof(BeginLiving).ToString()] as JceStruct);
                if (living == null)
                {
                    return;
                }
                lRoomPid = living.bEnter ? living.lPid : 0;
                lPid = lRoomPid;
                iRoomGameId = living.bEnter ? living.iGameId : 0;
                iRoomId = living.bEnter ? living.iRoomId : 0;
                bAutoOpenOnTV = living.bEnter && cfg.ContainsKey("AutoOpenOnTV");
                bIsSubscribe = false;
                CurTVPanelInfo = new OnTVPanel();
                CurTvMode = -1;
                ShowTVButton(false);
                if (!living.bEnter)
                {
                    Helper.InvokeOnUIAsync(CloseTVMainWnd);
                    return;
                }
                ReqTVPanel();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void OnBusRecvMsg(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                if (uri == typeof(ShowTVPanel).ToString())
                {
                    ShowTVPanel show = WupHelper.ByteToResp<ShowTVPanel>(data.ToArray());
                    // 0 names no anchor: the panel of the room the viewer is in.
                    if (show != null && (show.lPid == 0 || show.lPid == lRoomPid))
                    {
                        Helper.InvokeOnUIAsync(OpenTVPanel);
                    }
                }
                else if (uri == typeof(UpdateSubscribeState).ToString())
                {
                    UpdateSubscribeState state = WupHelper.ByteToResp<UpdateSubscribeState>(data.ToArray());
                    if (state != null && state.lPid == lRoomPid)
                    {
                        bIsSubscribe = state.bSubscribe;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 请求电视Panel数据
        /// </summary>
        private void ReqTVPanel()
        {
            if (lRoomPid == 0)
            {
                return;
            }
            OnTVUserReq req = new OnTVUserReq();
            req.tUserId = FXService.Instance.UserId(false);
            req.lPid = lRoomPid;
            TafReq taf = new TafReq();
            taf.reqPack = WupHelper.MakeupPacket(req, "revenueui", "getOnTVPanel");
            taf.OnCallRsp = (TafRsp objRsp) =>
            {
                OnTVPanelRsp(objRsp.rspPack == null ? null : WupHelper.PacketToResp<OnTVPanel>(objRsp.rspPack));
            };
            NetService.Instance.Req(taf);
        }

        private void OnTVPanelRsp(OnTVPanel rsp)
        {
            try
            {
                if (rsp == null || rsp.tInfo == null || rsp.tInfo.tSettingInfo == null)
                {
                    return;
                }
                // An ended TV takes its button away.
                if (rsp.iState == (int)EOnTVState.ETV_STATE_END)
                {
                    ShowTVButton(false);
                    return;
                }
                CurTVPanelInfo = rsp;
                CurTvMode = rsp.tInfo.tSettingInfo.iAwardMode;
                ShowTVButton(true);
                if (bAutoOpenOnTV)
                {
                    bAutoOpenOnTV = false;
                    Helper.InvokeOnUIAsync(OpenTVPanel);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void ShowTVButton(bool bShow)
        {
            bTVCtrlVisible = bShow;
            try
            {
                NotifyShowActivityButtons(bShow);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void NotifyShowActivityButtons(bool bShow)
        {
            ExtraBtnsMgrModel.Instance.ShowExtraButton((int)ExtraBtnsType.kExtraTVView, bShow, "上电视");
        }

        private DelegateCommand _tVIconClickCmd;
        ///<summary>
        ///TV角标Icon点击命令
        ///</summary>
        public DelegateCommand TVIconClickCmd
        {
            get
            {
                return _tVIconClickCmd ?? (_tVIconClickCmd = new DelegateCommand((obj) => OpenTVPanel()));
            }
        }

        private void OpenTVPanel()
        {
            try
            {
                if (!CheckLoginState())
                {
                    return;
                }
                if (_mainWnd == null)
                {
                    _mainWnd = new TVMainWnd();
                    _mainWnd.Closed += (s, e) => _mainWnd = null;
                    _mainWnd.Owner = FXService.Instance.GetTopWnd();
                }
                ShowModelPage(_mainWnd.ModelContainer);
                _mainWnd.Show();
                _mainWnd.Activate();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// The page for the TV's mode, as 090's pane picks its window: the barrage page for the auto
        /// and barrage modes, the gift and accompany pages, the result once the TV is drawn; 8 is the
        /// game pre-order mode its page checks.
        /// </summary>
        private void ShowModelPage(Grid gr)
        {
            gr.Children.Clear();
            if (CurTVPanelInfo.iState == (int)EOnTVState.ETV_STATE_RESULT)
            {
                gr.Children.Add(new ResultPage());
                return;
            }
            switch (CurTvMode)
            {
                case (int)EOnTVAwardMode.ETV_AWARD_MODE_AUTO:
                case (int)EOnTVAwardMode.ETV_AWARD_MODE_BARRAGE:
                    new BarrageModelPage().SetContainer(gr);
                    break;
                case (int)EOnTVAwardMode.ETV_AWARD_MODE_SENTITEM:
                    new GiftModelPage().SetContainer(gr);
                    break;
                case (int)EOnTVAwardMode.ETV_AWARD_MODE_ACCOMPANY:
                    new AccompanyModelPage().SetContainer(gr);
                    break;
                case 8:
                    new GamePreOrderModelPage().SetContainer(gr);
                    break;
            }
        }

        public void CloseTVMainWnd()
        {
            _mainWnd?.Close();
            _mainWnd = null;
        }

        private bool CheckLoginState()
        {
            if (!FXService.Instance.bLogined)
            {
                LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                return false;
            }
            return true;
        }

        private DelegateCommand _giftSendCmd;
        ///<summary>
        ///投递电视礼物命令: the package whose colour is the chosen gift
        ///</summary>
        public DelegateCommand GiftSendCmd
        {
            get
            {
                return _giftSendCmd ?? (_giftSendCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (!CheckLoginState())
                        {
                            return;
                        }
                        foreach (OnTVItemPackage pack in CurTVPanelInfo.tInfo.tSettingInfo.vPack)
                        {
                            if (pack.iTVColor == GiftTypeIndex && pack.iItemId != 0 && pack.iItemNum != 0)
                            {
                                SendGift(pack.iItemId, pack.iItemNum);
                                return;
                            }
                        }
                        ShowTip("送礼失败，请正确选择礼物套餐");
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }));
            }
        }

        private void SendGift(int iItemId, int iItemCount)
        {
            if (lRoomPid == FXService.Instance.lUid)
            {
                ShowTip("对不起，你处于首麦状态，不能给自己送礼物！！");
                return;
            }
            ElteVio.SendGiftHelper.ReqSendGift(new chatview::ElteVio.SendModel()
            {
                lPid = lRoomPid,
                iItemId = iItemId,
                iItemCount = iItemCount,
                lReceiveGiftUid = lRoomPid,
                lRoomId = iRoomId
            });
        }

        /// <summary>
        /// Sends the anchor's become-a-fan gift, which liveui.getBadgeItem names.
        /// </summary>
        public void ToBeFansClick()
        {
            try
            {
                if (!CheckLoginState() || lRoomPid == 0)
                {
                    return;
                }
                BadgeItemReq req = new BadgeItemReq();
                req.tUserId = FXService.Instance.UserId(false);
                req.lPid = lRoomPid;
                TafReq taf = new TafReq();
                taf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getBadgeItem");
                taf.OnCallRsp = (TafRsp objRsp) =>
                {
                    BadgeItemRsp rsp = objRsp.rspPack == null ? null : WupHelper.PacketToResp<BadgeItemRsp>(objRsp.rspPack);
                    if (rsp != null && rsp.iItemType != 0 && rsp.iItemCount != 0)
                    {
                        SendGift(rsp.iItemType, rsp.iItemCount);
                    }
                };
                NetService.Instance.Req(taf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 请求订阅主播; with bIsGiftSend the chosen gift follows a successful subscribe.
        /// </summary>
        public void ReqSubscribe(bool bIsGiftSend = false)
        {
            try
            {
                if (!CheckLoginState() || lRoomPid == 0)
                {
                    return;
                }
                ModRelationReq req = new ModRelationReq();
                req.tId = FXService.Instance.UserId(false);
                req.lUid = lRoomPid;
                req.iOp = 1;
                long lAnchor = lRoomPid;
                TafReq taf = new TafReq();
                taf.reqPack = WupHelper.MakeupPacket(req, "huyauserui", "addSubscribe");
                taf.OnCallRsp = (TafRsp objRsp) =>
                {
                    ModRelationRsp rsp = objRsp.rspPack == null ? null : WupHelper.PacketToResp<ModRelationRsp>(objRsp.rspPack);
                    if (rsp == null)
                    {
                        return;
                    }
                    // An empty server message means the subscription succeeded; any text is the error.
                    bIsSubscribe = string.IsNullOrEmpty(rsp.sMessage);
                    if (!bIsSubscribe)
                    {
                        ShowTip(rsp.sMessage);
                        return;
                    }
                    MsgService.PostMsg(new UpdateSubscribeState { lPid = lAnchor, bSubscribe = true });
                    if (bIsGiftSend)
                    {
                        GiftSendCmd.Execute(null);
                    }
                    else
                    {
                        ShowToast("订阅成功！");
                    }
                };
                NetService.Instance.Req(taf);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void ToRecharge(ShowRecharge cmd)
        {
            MsgService.PostMsg(cmd);
        }

        /// <summary>
        /// Both open the recharge panel on the super-fan card (mode 5), as the windows' own super-fan
        /// buttons do; the code tells the plus card apart nowhere.
        /// </summary>
        public void ToBeSuperFans()
        {
            ToRecharge(new ShowRecharge { iMode = 5, lPid = lRoomPid, iGameId = iRoomGameId });
        }

        public void ToBeSuperFansPlus()
        {
            ToBeSuperFans();
        }

        /// <summary>
        /// Leaves for another anchor's room through the live link the main window follows.
        /// </summary>
        public void GoRoomWithTVWnd(long lAnchorPid)
        {
            CloseTVMainWnd();
            MsgService.PostMsg(new TelmeTo { sUrl = string.Format("https://zenterix.com?telmeto=live&liveuid={0}", lAnchorPid), sSource = "uptv" });
        }

        /// <summary>
        /// The list of more TVs is only what was put in it; the code has no request that fills it.
        /// </summary>
        public bool RefreshMoreTV()
        {
            RaisePropertyChanged("vMoreTVList");
            return vMoreTVList.Count > 0;
        }

        public void ShowToast(string text)
        {
            Helper.InvokeOnUIAsync(() => new ToastWnd().ShowToastWindow(text));
        }

        private void ShowTip(string text)
        {
            Helper.InvokeOnUIAsync(() => new TipWnd().ShowWnd(text));
        }

        // The meme packages and the game reports have no request or address in the code: the calls
        // are logged.
        public void ReqMemeList(long pid)
        {
            LogHelper.LogInfo(string.Format("TVViewModel ReqMemeList pid={0}", pid));
        }

        /// <summary>
        /// The recharge plug-in (169) opens the meme package's purchase.
        /// </summary>
        public void ShowBuyMemeWeb(long pid, int packageId)
        {
            LogHelper.LogInfo(string.Format("TVViewModel ShowBuyMemeWeb pid={0} package={1}", pid, packageId));
            MsgService.PostMsg(new advroom::VelreNex.WelriVo.ShowBuyMeme { lPid = pid, lPackageId = packageId });
        }

        /// <summary>
        /// The TV's game downloads by itself on Wi-Fi, as the game center's reserve page marks it.
        /// </summary>
        public void MarkGameAutoDownload(bool isAuto)
        {
            LogHelper.LogInfo(string.Format("TVViewModel MarkGameAutoDownload game={0} auto={1}", iMobileGameId, isAuto));
            GameRelease.GameReserveWifiDlReq req = new GameRelease.GameReserveWifiDlReq
            {
                tId = FXService.Instance.UserId(true),
                gameId = iMobileGameId,
                wifi = isAuto ? 1 : 0,
                appId = 1,
            };
            TafReq taf = new TafReq();
            taf.reqPack = WupHelper.MakeupPacket(req, "webGameDownloadui", "gameReserveWifiDl");
            NetService.Instance.Req(taf);
        }

        public void ReportGameSdkOnTv(bool bClick)
        {
            LogHelper.LogInfo(string.Format("TVViewModel ReportGameSdkOnTv pid={0} click={1}", lRoomPid, bClick));
        }

        public void ReportGamePreOrderOnTV(bool bClick)
        {
            LogHelper.LogInfo(string.Format("TVViewModel ReportGamePreOrderOnTV pid={0} click={1}", lRoomPid, bClick));
        }
    }
}
